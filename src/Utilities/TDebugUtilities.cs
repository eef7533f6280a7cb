using System;
using System.Reflection;

using GalleDor.DataClasses;
using GalleDor.FCDateTime;

namespace GalleDor.Utilities
{
  /// <summary>
  /// Diagnostic logging. Lines go to the standard error stream (standard output belongs to the
  /// host); the Record forms also keep the line in the event recorder's files.
  /// </summary>
  public static class TDebugUtilities
  {
    public static void Log(string aTag, string aMessage)
    {
      Console.Error.WriteLine(TFCDateTime.StandardDateTimeFormat() + " " + aTag + " " + aMessage);
    }

    public static void LogRecord(string aTag, string aMessage)
    {
      Log(aTag, aMessage);
      TRecorder.RecordEventValue(aTag + " " + aMessage);
    }

    /// <summary>
    /// LogRecord, then writes the recorder's files out at once (for messages logged just before the process may end).
    /// </summary>
    public static void LogRecordImmediate(string aTag, string aMessage)
    {
      LogRecord(aTag, aMessage);
      TRecorder.Flush();
    }

    public static string GetVersion()
    {
      Assembly lAssembly = typeof(TDebugUtilities).Assembly;
      AssemblyInformationalVersionAttribute lInformational = lAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
      if (lInformational != null)
        return lInformational.InformationalVersion;
      return lAssembly.GetName().Version?.ToString() ?? "";
    }

    /// <summary>
    /// The bytes as hexadecimal pairs, each followed by a space.
    /// </summary>
    public static string BytesToString(byte[] aData)
    {
      return new TFCByteArray(aData).ToString();
    }
  }
}
