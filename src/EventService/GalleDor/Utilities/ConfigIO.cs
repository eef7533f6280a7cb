/*
 * Saves and loads a list of text lines in one file inside the folder that
 * FCFileStorage.GetTerminatedLogStoragePath returns. WriteLines replaces the whole file. ReadLines
 * returns an empty array when the path is empty or reading fails. Both methods log exceptions and
 * swallow them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GalleDor.ObteVan.OS;
using GalleDor.Utilities;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Android.Provider;



namespace EventService.GalleDor.Utilities
{
    public class ConfigIO
    {
        private const string TAG = "ConfigIO";

        private const string FILE_NAME = "TruckAndContext.txt";

        public static void WriteLines(string[] lines)
        {
            try
            {
                string storagePath = global::GalleDor.ObteVan.OS.FCFileStorage.GetTerminatedLogStoragePath();

                if (!string.IsNullOrEmpty(storagePath))
                {
                    // Joined without a separator, so the storage path must already end with one:
                    // "dir/" gives "dir/TruckAndContext.txt".
                    string filePath = storagePath + FILE_NAME;
                    TDebugUtilities.LogRecord(TAG, "Writing " + string.Join(",", lines) + " to " + filePath);
                    System.IO.File.WriteAllLines(filePath, lines);
                }
            }
            catch (Exception e)
            {
                TDebugUtilities.LogRecord(TAG, e.Message);
            }
        }

        public static string[] ReadLines()
        {
            // This empty array is what callers get when the storage path is empty or the read
            // throws, for example because the file does not exist yet.
            string[] result = new string[] { };
            try
            {
                string storagePath = global::GalleDor.ObteVan.OS.FCFileStorage.GetTerminatedLogStoragePath();

                if (!string.IsNullOrEmpty(storagePath))
                {
                    string filePath = storagePath + FILE_NAME;
                    result = System.IO.File.ReadAllLines(filePath);
                    TDebugUtilities.LogRecord(TAG, "Reading " + string.Join(",", result) + " from " + filePath);

                }
            }
            catch (Exception e)
            {
                TDebugUtilities.LogRecord(TAG, e.Message);
            }
            return result;
        }
    }
}
