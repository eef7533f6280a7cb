using System;
using System.Globalization;

namespace GalleDor.USCulture
{
  /// <summary>
  /// Formats and parses values with the en-US culture, so that text written by the service reads
  /// the same whatever culture the device is set to.
  /// </summary>
  public static class USInfo
  {
    private static readonly CultureInfo fCulture = CultureInfo.GetCultureInfo("en-US");

    public static string ToString<T>(T aValue)
    {
      if (aValue is IFormattable lFormattable)
        return lFormattable.ToString(null, fCulture);
      return aValue == null ? "" : aValue.ToString();
    }

    public static string ToString<T>(T aValue, string aFormat)
    {
      if (aValue is IFormattable lFormattable)
        return lFormattable.ToString(aFormat, fCulture);
      return aValue == null ? "" : aValue.ToString();
    }

    public static int ParseInt32(string aValue, int aDefault)
    {
      return TryParseInt32(aValue, out int lResult) ? lResult : aDefault;
    }

    /// <summary>
    /// Parses hexadecimal text such as "0F3A" (the form ToString(aValue, "X4") writes).
    /// Throws FormatException or OverflowException when the text is not a 16 bit hexadecimal number.
    /// </summary>
    public static ushort ParseHexUInt16(string aValue)
    {
      return ushort.Parse(aValue.Trim(), NumberStyles.AllowHexSpecifier, fCulture);
    }

    public static bool TryParseDouble(string aValue, out double aResult)
    {
      return double.TryParse(aValue, NumberStyles.Float, fCulture, out aResult);
    }

    public static bool TryParseInt32(string aValue, out int aResult)
    {
      return int.TryParse(aValue, NumberStyles.Integer, fCulture, out aResult);
    }

    public static bool TryParseInt64(string aValue, out long aResult)
    {
      return long.TryParse(aValue, NumberStyles.Integer, fCulture, out aResult);
    }

    public static bool TryParseBool(string aValue, out bool aResult)
    {
      return bool.TryParse(aValue, out aResult);
    }
  }
}
