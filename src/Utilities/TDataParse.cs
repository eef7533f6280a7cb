using System.Globalization;

namespace GalleDor.Utilities
{
  /// <summary>
  /// Parses numbers written in configuration text with the invariant culture.
  /// Both throw FormatException or OverflowException on text that is not such a number.
  /// </summary>
  public static class TDataParse
  {
    public static long ParseInteger(string aValue)
    {
      return long.Parse(aValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public static double ParseDouble(string aValue)
    {
      return double.Parse(aValue, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
  }
}
