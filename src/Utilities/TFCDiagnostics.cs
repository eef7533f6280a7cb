using GalleDor.Debug;
using GalleDor.Utilities;
using System;
using System.Collections.Concurrent;
using System.IO;
using GalleDor.FCDateTime;
using GalleDor.ObteVan.OS;
using GalleDor.USCulture;

namespace GalleDor.Utilities
{
  /// <summary>
  /// Event is bit 0x2; Start sets it, and Stop clears every mode.
  /// </summary>
  [Flags]
  public enum TRecorderMode
  {
    None = 0,
    Event = 0x00000002,
  }

  public struct TDiagnosticTranslation
  {
    public string Source;
    public string Device;
    public string Failure;
  };

  /// <summary>
  /// The event recorder. While started it appends time stamped lines to hourly files named
  /// "dddd_HH_EVENT.dat" (local day name and hour) in the log storage folder. The names repeat every
  /// week, so a file left from an earlier week is replaced rather than appended to.
  /// </summary>
  public static class TRecorder
  {
    private const string TAG = "TRecorder";
    private const string HourFileFormat = "dddd_HH";
    private const string EventFileSuffix = "_EVENT.dat";

    private static readonly object fLock = new object();
    private static TRecorderMode fMode = TRecorderMode.None;
    private static StreamWriter fWriter;
    private static DateTime fHourStart;
    /// <summary>
    /// The path whose open last failed, so a repeated failure to open the same file is logged only
    /// once.
    /// </summary>
    private static string fFailedPath;

    /// <summary>
    /// The folder of the recorder's files, ending with a path separator; "" while storage is not initialized.
    /// </summary>
    public static string RecorderDirectory => FCFileStorage.GetTerminatedLogStoragePath();

    public static void Start()
    {
      lock (fLock)
      {
        fMode = TRecorderMode.Event;
      }
    }

    public static void Stop()
    {
      lock (fLock)
      {
        fMode = TRecorderMode.None;
        CloseFile();
      }
    }

    public static void Flush()
    {
      lock (fLock)
      {
        try
        {
          fWriter?.Flush();
        }
        catch (IOException)
        {
          // A failed flush closes the file, and the next record reopens it.
          CloseFile();
        }
      }
    }

    /// <summary>
    /// Appends aValue, stamped with the local time, to the current hour's file.
    /// Returns false when the recorder is not started, there is no folder or the file cannot be written.
    /// </summary>
    public static bool RecordEventValue(string aValue)
    {
      lock (fLock)
      {
        if ((fMode & TRecorderMode.Event) == 0)
          return false;
        // One time value picks both the stamp and the file, so a line always lands in the file of
        // its own hour.
        DateTime lNow = TFCDateTime.FileNow;
        if (!OpenFile(lNow))
          return false;
        try
        {
          fWriter.WriteLine(TFCDateTime.StandardDateTimeFormat(lNow) + " " + aValue);
          return true;
        }
        catch (IOException)
        {
          CloseFile();
          return false;
        }
      }
    }

    private static bool OpenFile(DateTime aNow)
    {
      // Truncated to the hour, keeping Kind. For example, 14:37:05 gives 14:00:00, so every record
      // from 14:00 to 14:59 shares one writer.
      DateTime lHourStart = new DateTime(aNow.Year, aNow.Month, aNow.Day, aNow.Hour, 0, 0, aNow.Kind);
      if (fWriter != null && lHourStart == fHourStart)
        return true;
      CloseFile();
      string lDirectory = RecorderDirectory;
      // Before storage is initialized the folder is empty, so nothing is recorded.
      if (string.IsNullOrEmpty(lDirectory))
        return false;
      string lPath = lDirectory + USInfo.ToString(aNow, HourFileFormat) + EventFileSuffix;
      try
      {
        // A file last written more than an hour before this hour started is deleted rather than
        // appended to. Reopening within the same hour keeps that hour's lines, while a file left
        // from an earlier week is replaced.
        if (File.Exists(lPath) && File.GetLastWriteTime(lPath) < lHourStart.AddHours(-1))
          File.Delete(lPath);
        // FileShare.ReadWrite lets the file be read while it is being written.
        FileStream lStream = new FileStream(lPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
        // With AutoFlush, each line is written through to the file stream at once.
        fWriter = new StreamWriter(lStream) { AutoFlush = true };
        fHourStart = lHourStart;
        fFailedPath = null;
        return true;
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
      {
        // Logged only when the path differs from the last one that failed.
        if (lPath != fFailedPath)
          TDebugUtilities.Log(TAG, "Unable to open " + lPath + " " + e.Message);
        fFailedPath = lPath;
        return false;
      }
    }

    private static void CloseFile()
    {
      if (fWriter == null)
        return;
      try
      {
        // Dispose flushes any pending text and can throw IOException; the writer is dropped either
        // way.
        fWriter.Dispose();
      }
      catch (IOException)
      {
        // the file is gone or the disk is full: nothing more can be written to it
      }
      fWriter = null;
    }
  }
}
