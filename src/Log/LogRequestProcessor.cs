/*
 * Serves a log upload request under a static lock shared by all instances. It validates an
 * hour-granular date range and picks the stored event log files for each hour in it. It then
 * bundles them into one zip and PUTs it to the request URL. Candidate names built from weekday and
 * hour are intersected with the storage directory's entries, then narrowed by each file's creation
 * hour. Failures are logged and reported as false.
 */
using System.Collections.Generic;
using System.IO.Compression;

namespace GalleDor.Log
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Utilities;
    using ObteVan.OS;
    using USCulture;

    public class LogRequestProcessor
    {
        private const string TAG = "LogRequestProcessor";
        /// <summary>
        /// Held for a whole PerformLogArchive run, so only one archive is built at a time; every
        /// run writes and deletes the same zip path.
        /// </summary>
        private static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        private const string EVENT_DAT = "_EVENT.dat";
        private const string EVENT_DAT_GZ = "_EVENT.dat.gz";
        private const string GZ = ".gz";
        private const string FILTER_ZIP = "filter.zip";
        private const string FILE_PATH_SEPARATOR = "/";
        private const string ZIP_FILE_NAME = "FILTER.ZIP";
        /// <summary>
        /// Format of the request's startDate and endDate, one value per hour; formatting and
        /// re-parsing with it also truncates creation times to the hour.
        /// </summary>
        private const string FORMAT = "yyyy-MM-dd_HH";

        /// <summary>
        /// Returns true only when files were found and the upload got HTTP 200; invalid dates, no
        /// matching files, parse errors and zip failures yield false. The lock is taken first and
        /// released in finally on every path.
        /// </summary>
        public async Task<bool> PerformLogArchive(JsonLogUploadRequest request)
        {
            await semaphoreSlim.WaitAsync();
            TDebugUtilities.LogRecord(TAG," PerformLogArchive Start");

            try
            {
                TDebugUtilities.LogRecord(TAG," Checking Request");
                if (AreDatesInvalid(request))
                {
                    return false;
                }

                List<string> names = FilteringLogFiles(request);
                if (names.Count == 0)
                {
                    return false;
                }

                var status = await CreatingAndUploadingZipFile(request, names);
                TDebugUtilities.LogRecord(TAG, $"Status is {status}");
                return status;
            }
            catch (Exception e)
            {
                TDebugUtilities.LogRecord(TAG,e.Message);
                return false;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// True for a missing date, either date more than 7 days before the current local time, or
        /// a start after the end; future dates pass. A value not in FORMAT makes ParseExact throw,
        /// which PerformLogArchive turns into false.
        /// </summary>
        private bool AreDatesInvalid(JsonLogUploadRequest request)
        {
            if (string.IsNullOrEmpty(request.startDate) || string.IsNullOrEmpty(request.endDate))
            {
                return true;
            }

            var stDate = DateTime.ParseExact(request.startDate, FORMAT,null);
            var edDate = DateTime.ParseExact(request.endDate, FORMAT,null);
            if ((DateTime.Now - stDate).TotalDays > 7 || (DateTime.Now - edDate).TotalDays > 7)
            {
                return true;
            }

            return stDate > edDate;
        }

        private List<string> FilteringLogFiles(JsonLogUploadRequest request)
        {
            TDebugUtilities.LogRecord(TAG," FilteringLogFiles Start");

            string logFilePath = FCFileStorage.GetTerminatedLogStoragePath();

            List<string> finalList = FilteringByFileName(logFilePath, request);

            // Intersect compares full path strings exactly and drops duplicates, so only
            // candidates that exist as directory entries survive.
            string[] logFileList = Directory.GetFileSystemEntries(logFilePath, "*", SearchOption.TopDirectoryOnly);

            List<string> finalFiles =
                Enumerable.Intersect(finalList, logFileList).ToList();

            // Weekday-and-hour names recur weekly, so the creation-date check keeps only files
            // from the requested hours rather than the same hour of an earlier week.
            List<string> filteredNames = FilteringLogFilesByCreationDate(request, finalFiles);

            TDebugUtilities.LogRecord(TAG,$" Final Files count {filteredNames.Count}");
            TDebugUtilities.LogRecord(TAG,$" FilteringLogFiles End");

            return filteredNames;
        }

        /// <summary>
        /// One plain and one gzipped candidate per hour from start through end inclusive; start
        /// hour 22 and end hour 01 the next day give 4 hours and 8 names.
        /// </summary>
        private static List<string> FilteringByFileName(string logFilePath, JsonLogUploadRequest request)
        {
            List<string> names = new List<string>();
            string startDate = request.startDate;
            string endDate = request.endDate;
            DateTime stDate = DateTime.ParseExact(request.startDate, FORMAT,null);
            DateTime edDate = DateTime.ParseExact(request.endDate, FORMAT,null);
            TDebugUtilities.LogRecord(TAG,$"Start Date {startDate} and End Date is {endDate}");

            for (var dt = stDate; dt <= edDate; dt = dt.AddHours(1.0))
            {
                string firstPart = USInfo.ToString(dt, "dddd_HH");
                names.Add($"{firstPart}{EVENT_DAT}");
                names.Add($"{firstPart}{EVENT_DAT_GZ}");
            }

            return names.Select(name => Path.Combine(logFilePath, name)).ToList();
        }

        private List<string> FilteringLogFilesByCreationDate(JsonLogUploadRequest request,
            List<string> filesPresentInLogs)
        {
            List<string> finalNames = new List<string>();
            foreach (var filePath in filesPresentInLogs)
            {
                TDebugUtilities.LogRecord(TAG,$"{filePath}");
                var fi = new FileInfo(filePath);
                DateTime fileDate = DateTime.ParseExact(USInfo.ToString(fi.CreationTime, FORMAT),
                    FORMAT,null);
                DateTime preferredStDate = DateTime.ParseExact(request.startDate, FORMAT,null);
                DateTime preferredEdDate = DateTime.ParseExact(request.endDate, FORMAT,null);
                // The end bound is widened by an hour and compared inclusively. With end hour 12,
                // a file created at 13:40 truncates to 13:00 and is kept, while one created at
                // 14:00 is not.
                preferredEdDate = preferredEdDate.AddHours(1.0);
                var x = fileDate.AddMinutes(fileDate.Minute * -1);
                x = x.AddSeconds(fileDate.Second * -1);
                fileDate = x.AddMilliseconds(fileDate.Millisecond * -1);
                if (fileDate >= preferredStDate && fileDate <= preferredEdDate)
                {
                    finalNames.Add(filePath);
                }
            }

            return finalNames;
        }

        /// <summary>
        /// The zip is built outside the try, so zip errors propagate to PerformLogArchive, while
        /// upload errors are only logged and give false. The zip is deleted once the upload attempt
        /// ends, whatever its outcome.
        /// </summary>
        private async Task<bool> CreatingAndUploadingZipFile(JsonLogUploadRequest request, List<string> names)
        {
            bool status = false;
            var zipFilePath = CreateZipFile(request, names);

            TDebugUtilities.LogRecord(TAG, "Starting Upload ");
            try
            {
                using (FileStream fileStream = File.OpenRead(zipFilePath))
                {
                    using var client = new HttpClient();
                    using var content = new StreamContent(fileStream);
                    using var response = await client.PutAsync(request.url, content);

                    // Only 200 counts as success; any other status, including other 2xx codes,
                    // gives false.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        TDebugUtilities.LogRecord(TAG,"ZIP File Upload Complete");
                        status = true;
                    }
                    else
                    {
                        TDebugUtilities.LogRecord(TAG,"ZIP File Upload Failed");
                        status = false;
                    }
                }
            }
            catch (Exception ex)
            {
                TDebugUtilities.LogRecord(TAG,ex.Message);
            }
            finally
            {
                File.Delete(zipFilePath);
            }

            TDebugUtilities.LogRecord(TAG,"Deleting zip file");
            return status;
        }

        /// <summary>
        /// Builds the archive in memory, then writes it to FILTER.ZIP appended directly to the log
        /// storage path; on error the partial zip is deleted and the exception rethrown.
        /// </summary>
        private string CreateZipFile(JsonLogUploadRequest request, List<string> names)
        {
            TDebugUtilities.LogRecord(TAG,"Starting ZIP Process");
            string zipFilePath = FCFileStorage.GetTerminatedLogStoragePath() + ZIP_FILE_NAME;
            try
            {
                if (names.Count > 0)
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        // leaveOpen is true so the memory stream outlives the archive, whose
                        // disposal writes the zip's central directory.
                        using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                        {
                            foreach (var fileName in names)
                            {
                                // Gzipped logs are decompressed to a temporary file beside the
                                // original, added, then deleted in finally even if adding fails.
                                if (fileName.Contains(GZ))
                                {
                                    string unZipFileName = fileName.Replace(GZ, "");
                                    if (File.Exists(unZipFileName))
                                    {
                                        // the hour's uncompressed log stays, and goes in under its own name
                                        unZipFileName = fileName.Replace(EVENT_DAT_GZ, "_EVENT_gz.dat");
                                    }
                                    try
                                    {
                                        TCompress.Decompress(fileName, unZipFileName, true);
                                        AddingEntryToZip(archive, unZipFileName);
                                    }
                                    finally
                                    {
                                        File.Delete(unZipFileName);
                                    }
                                }
                                else
                                {
                                    AddingEntryToZip(archive, fileName);
                                }
                            }
                        }

                        // Copied only after the archive's using block ends, since the zip is
                        // incomplete until then.
                        using (var fs = new FileStream(zipFilePath, FileMode.Create))
                        {
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            memoryStream.CopyTo(fs);
                        }
                    }
                }
                
                TDebugUtilities.LogRecord(TAG,"ZIP creating Complete");
            }
            catch (Exception e)
            {
                TDebugUtilities.LogRecord(TAG,e.Message);
                File.Delete(zipFilePath);
                throw;
            }

            return zipFilePath;
        }

        /// <summary>
        /// The entry name is the last segment after '/', so entries sit flat at the zip root.
        /// Content is read as text and rewritten through a StreamWriter, which encodes it as UTF-8.
        /// </summary>
        private static void AddingEntryToZip(ZipArchive archive, string fileName)
        {
            var names = fileName.Split(FILE_PATH_SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
            string name = names[^1];
            ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(name);
            var text = File.ReadAllText(fileName);
            using (Stream entryStream = zipArchiveEntry.Open())
            using (StreamWriter writer = new StreamWriter(entryStream))
            {
                writer.Write(text);
            }
        }
    }
}
