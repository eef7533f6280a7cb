/*
 * Decodes raw bytes from vehicle-network messages into TFCValue readings, and also gathers clock
 * wrappers, array resizing, unit conversions and source-name lookup. Each named decoder, such as
 * MakeSPNPressure_510kPa, fixes a resolution, an offset and an optional TConversion, then forwards
 * to a MakeSPNFloat overload. That overload joins the bytes least significant first, masks them,
 * applies value * factor + offset, runs the conversion, and flags the result not available from
 * the most significant byte through NotValid. The class holds no fields of its own; clock members
 * forward to TFCDateTime, which keeps the offset set by SetClockOffset.
 */
using System;

using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.JBusDataClasses;
using Java.Util;
using System.Threading;
using GalleDor.Statics;
using GalleDor.OBDIIDataClasses;
using GalleDor.IdentityDataClasses;
using GalleDor.ExceptionTracking;
using GalleDor.FCDateTime;

namespace GalleDor.Utilities {
  public class TJBusUtilities {
    public const string NewLine = "\r\n";

    /// <summary>
    /// All 32 bits set; the 4-byte MakeSPNFloat overloads use it as a mask to turn a sign-extended
    /// int sum back into an unsigned 32-bit value.
    /// </summary>
    public const long uiOneShot = 0xffffffffL;
    public const long uiAutoUpdate = 0;

    //Conversion Constants
    public const double KilometersPerMile = 1.6;
    public const double GallonsPerLiter = 0.264172052;
    public const double FeetPerMeter = 3.2808399;
    public const double CubicYardsPerCubicMeter = 1.30795;
    public const double KilogramsPerPound = 0.453592;
    /// <summary>
    /// kPaToPSIFactor is PaToPSIFactor times 1000; PSIToPaFactor is roughly its reciprocal, so
    /// PSIToPa(PaToPSI(x)) returns about x.
    /// </summary>
    private const double kPaToPSIFactor = 0.145037737586499240;
    private const double PaToPSIFactor = 0.000145037737586499240;
    private const double PSIToPaFactor = 6894.7572999999990000;
    /// <summary>
    /// Split point for IsJ1708PGN and IsJ1939PGN: values below it count as J1708, values at or
    /// above it count as J1939.
    /// </summary>
    public const ushort J1939PGNBoundary = 1024;
    public const double g = 9.80665; /* m / s ^ 2  standard gravity (Earth's gravity at sea level) */
    public const double MeterperSecondtoMPH = 2.23694185; /* Meters per Second to MPH conversion factor*/

    /// <summary>
    /// Computed on every read from the current ticks-per-second, so it follows any change in
    /// TFCDateTime's tick rate.
    /// </summary>
    public static long uiOneMinute => 60 * ClockTicksPerSecond;
    public static long uiTenSeconds => (101 * ClockTicksPerSecond) / 10;

    /// <summary>
    /// The event is recorded before the offset is applied, so the log line precedes any clock
    /// reading taken with the new offset.
    /// </summary>
    public static void SetClockOffset(long anOffset) {
      TRecorder.RecordEventValue("JBusUtilities SetClockOffset " + anOffset);
      TFCDateTime.ClockOffset = anOffset;
    }

    public static ushort ClockTimeOfDay => TFCDateTime.TimeOfDay;

    public static ushort ClockDayOfWeek => TFCDateTime.DayOfWeek;

    public static long ClockTicks => TFCDateTime.Ticks;

    public static double ClockSeconds => TFCDateTime.Seconds;

    public static long ClockTicksPerSecond => TFCDateTime.TicksPerSecond;

    public static long ClockTicksPerMilliSecond => TFCDateTime.TicksPerMilliSecond;

    /// <summary>
    /// aStarted and aLimit are tick counts, in the units of ClockTicks and ClockTicksPerSecond.
    /// </summary>
    public static bool ClockExceeds(long aStarted, long aLimit) => TFCDateTime.Exceeds(aStarted, aLimit);

    public static long Elapsed(long startTicks) => TFCDateTime.Elapsed(startTicks);

    //Sleep in Milliseconds
    public static void Sleep(int aMilliseconds) => Thread.Sleep(aMilliseconds);

    public static double PerSecond(long total, long startTicks) => TFCDateTime.PerSecond(total, startTicks);

    public static double PerSecond(double total, long startTicks) => TFCDateTime.PerSecond(total, startTicks);

    /// <summary>
    /// Builds a new array of the same element type, so a typed array stays typed. Elements up to
    /// min(old, new) length are copied, and any extra slots keep their default value. Example: an
    /// int array of length 3 resized to 5 gives {a, b, c, 0, 0}; resized to 2 it gives {a, b}. A
    /// null oldArray throws before anything is created.
    /// </summary>
    public static Array ResizeArray(Array oldArray, int newSize)
    {
      int oldSize = oldArray.Length;
      Array newArray = Array.CreateInstance(oldArray.GetType().GetElementType(), newSize);

      int preserveLength = Math.Min(oldSize, newSize);

      if (preserveLength > 0) {
        Array.Copy(oldArray, 0, newArray, 0, preserveLength);
      }
      return newArray;
    }

    public static Array AppendArray(Array oldArray, Array appendArray) => AppendArray(oldArray, oldArray.Length, appendArray, appendArray.Length);

    public static Array AppendArray(Array oldArray, int appendPosition, Array appendArray) => AppendArray(oldArray, appendPosition, appendArray, appendArray.Length);

    /// <summary>
    /// The result has length appendPosition + appendLength, so everything in oldArray at or after
    /// appendPosition is overwritten or cut off. Example: old length 4, appendPosition 2, three
    /// items appended gives length 5 holding old[0], old[1] and the three new items.
    /// </summary>
    public static Array AppendArray(Array oldArray, int appendPosition, Array appendArray, int appendLength)
    {
      Array newArray = ResizeArray(oldArray, appendPosition + appendLength);

      // Copies no more than appendArray holds; if appendLength is larger, the trailing slots stay
      // at their default value.
      int Length =  (appendLength < appendArray.Length) ? appendLength : appendArray.Length;

      Array.Copy(appendArray, 0, newArray, appendPosition, Length);

      return newArray;

    }


    public static bool IsEmpty(string aValue) => String.IsNullOrEmpty(aValue);

    public static bool IsNotEmpty(string aValue) => !String.IsNullOrEmpty(aValue);

    /// <summary>
    /// In a single byte, only 251 to 255 count as not valid; 0 to 250 pass.
    /// </summary>
    public static bool NotValid(byte V) => V > 250;

    public static TFCValue MakeSPNStatus(ushort aSPN, byte V1) => new TFCValue(aSPN, V1, NotValid(V1));

    /// <summary>
    /// Extracts a bit field and marks it not available when every bit of the field is set, found by
    /// pushing 0xFF through the same shift and mask. Example: V1 = 0xCC, offset 2, mask 3 gives
    /// (0x33 &amp; 3) = 3, which equals (0x3F &amp; 3) = 3, so it is flagged not available.
    /// </summary>
    public static TFCValue MakeSPNStatus(ushort aSPN, byte V1, byte anOffset, byte aMask)
    {
      byte zValue = (byte) ((V1 >> anOffset) & aMask);
      byte zNotAvailable = (byte) ((0xff >> anOffset) & aMask);

      return new TFCValue(aSPN, zValue, zValue == zNotAvailable);
    }

    /// <summary>
    /// Same extraction, but when aUseNotAvailable is false the value is never flagged, even when
    /// all of its field bits are set.
    /// </summary>
    protected static TFCValue MakeSPNStatus(ushort aSPN, byte V1, byte anOffset, byte aMask, bool aUseNotAvailable)
    {
      byte zValue = (byte) ((V1 >> anOffset) & aMask);

      if (aUseNotAvailable) {
        byte zNotAvailable = (byte) ((0xff >> anOffset) & aMask);

        return new TFCValue(aSPN, zValue, zValue == zNotAvailable);
      }
      return new TFCValue(aSPN, zValue, false);
    }

    /// <summary>
    /// Bytes are little-endian; only the high byte V2 or V4 is checked with NotValid, so 0xFB in
    /// that byte flags the whole value.
    /// </summary>
    public static TFCValue MakeSPNLong(ushort aSPN, byte V1, byte V2) => new TFCValue(aSPN, (double)BytesToUInt32(V1, V2), NotValid(V2));

    public static TFCValue MakeSPNLong(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => new TFCValue(aSPN, (double)BytesToUInt32(V1, V2, V3, V4), NotValid(V4));

    public static TFCValue MakeSPNLongBE(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => new TFCValue(aSPN, (double)BytesToUInt32BE(V1, V2, V3, V4), NotValid(V4));

    /// <summary>
    /// V1 through V4 form the high word. Example: bytes 00 00 00 01 00 00 00 02 give
    /// 0x0000000100000002.
    /// </summary>
    protected static ulong BytesToUInt64BE(byte V1, byte V2, byte V3, byte V4, byte V5, byte V6, byte V7, byte V8)
    {
      uint zHigh = BytesToUInt32BE(V1, V2, V3, V4);
      uint zLow = BytesToUInt32BE(V5, V6, V7, V8);

      return (((ulong)zHigh) << 32) + zLow;
    }

    /// <summary>
    /// The shifts are done in int, so V1 &gt;= 0x80 gives a negative int; the cast to uint keeps
    /// the bit pattern, giving for example 0xFF000000 from V1 = 0xFF.
    /// </summary>
    protected static uint BytesToUInt32BE(byte V1, byte V2, byte V3, byte V4) => (uint) ((V1 << 24) + (V2 << 16) + (V3 << 8) + V4);

    protected static uint BytesToUInt32(byte V1, byte V2, byte V3, byte V4) => (uint)(V1 + (V2 << 8) + (V3 << 16) + (V4 << 24));

    protected static uint BytesToUInt32(byte V1, byte V2) => (uint)(V1 + (V2 << 8));

    /// <summary>
    /// The int sum is sign-extended into the long when V4 &gt;= 0x80. Masking with uiOneShot
    /// restores the unsigned value: V4 = 0xFF with the other bytes 0 gives 4278190080 rather than
    /// -16777216.
    /// </summary>
    protected static TFCValue MakeSPNFloat(ushort anID, byte V1, byte V2, byte V3, byte V4, double aFactor, double anOffset)
    {
      long zValue = (V4 << 24) + (V3 << 16) + (V2 << 8) + V1;
      zValue &= uiOneShot;
      return new TFCValue(anID, (zValue * aFactor) + anOffset, NotValid(V4));
    }

    protected static TFCValue MakeSPNFloat(ushort anID, byte V1, byte V2, byte V3, byte V4, double aFactor, double anOffset, TConversion aConversion)
    {
      // Scale and offset come first and the conversion second, so aConversion always receives the
      // engineering value in source units. A null conversion leaves it as is.
      double zValue = (((V4 << 24) + (V3 << 16) + (V2 << 8) + V1) & uiOneShot) * aFactor + anOffset;

      if (aConversion != null) {
        zValue = aConversion(zValue);
      }
      return new TFCValue(anID, zValue, NotValid(V4));
    }

    /// <summary>
    /// With aSignExtend true the mask is skipped, so a high byte of 0x80 or more makes a negative
    /// two's-complement reading. Example: FF FF FF FF gives -1 * factor + offset.
    /// </summary>
    public static TFCValue MakeSPNFloat(ushort anID, byte V1, byte V2, byte V3, byte V4, double aFactor, double anOffset, bool aSignExtend)
    {
      long zValue = (V4 << 24) + (V3 << 16) + (V2 << 8) + V1;
      if (!aSignExtend) {
        zValue &= uiOneShot;
      }
      return new TFCValue(anID, (zValue * aFactor) + anOffset, NotValid(V4));
    }

    /// <summary>
    /// Two bytes, little-endian, giving a raw value from 0 to 65535 before scaling.
    /// </summary>
    public static TFCValue MakeSPNFloat(ushort anID, byte V1, byte V2, double aFactor, double anOffset)
    {
      long zValue = (V2 << 8) + V1;
      zValue &= 0xffff;
      return new TFCValue(anID, (zValue * aFactor) + anOffset, NotValid(V2));
    }

    protected static TFCValue MakeSPNFloat(ushort anID, byte V1, byte V2, double aFactor, double anOffset, TConversion aConversion)
    {
      double zValue = ((((V2 << 8) + V1) & 0xffff) * aFactor) + anOffset;

      if (aConversion != null) {
        zValue = aConversion(zValue);
      }
      return new TFCValue(anID, zValue, NotValid(V2));
    }

    protected static TFCValue MakeSPNFloat(ushort anID, byte V1, byte V2, double aFactor, double anOffset, bool aSignExtend)
    {
      long zValue = (V2 << 8) + V1;
      if (!aSignExtend) {
        zValue &= 0xffff;
      }
      return new TFCValue(anID, (zValue * aFactor) + anOffset, NotValid(V2));
    }

    protected static TFCValue MakeSPNFloat(ushort anID, byte V1, double aFactor, double anOffset, bool aSignExtend)
    {
      long zValue = V1;
      if (!aSignExtend) {
        zValue &= 0xff;
      }
      return new TFCValue(anID, (zValue * aFactor) + anOffset, NotValid(V1));
    }

    public static TFCValue MakeSPNFloat(ushort anID, byte V1, double aFactor, double anOffset)
    {
      long zValue = V1;
      zValue &= 0xff;
      return new TFCValue(anID, (zValue * aFactor) + anOffset, NotValid(V1));
    }

    protected static TFCValue MakeSPNFloat(ushort anID, byte V1, double aFactor, double anOffset, TConversion aConversion)
    {
      double zValue = ((V1 & 0xff) * aFactor) + anOffset;
    
      if (aConversion != null) {
        zValue = aConversion(zValue);
      }
      return new TFCValue(anID, zValue, NotValid(V1));
    }

    /// <summary>
    /// Builds a 19-bit number: bits 5 to 7 of V3 become bits 16 to 18 above V2:V1. Example: V1 =
    /// 0x34, V2 = 0x12, V3 = 0xA0 gives (5 &lt;&lt; 16) + 0x1234 = 0x51234. This constructor is
    /// given no not-available flag.
    /// </summary>
    protected static TFCValue MakeSPNSPN(ushort aSPN, byte V1, byte V2, byte V3)
    {
      ulong zValue = (ulong)(((((V3 >> 5) & 7) << 16) + (V2 << 8)) + V1);

      return new TFCValue(aSPN, zValue);
    }

    /// <summary>
    /// All three bytes are taken as a 24-bit little-endian number, with no bits masked off.
    /// </summary>
    protected static TFCValue MakeSPNPGN(ushort aSPN, byte V1, byte V2, byte V3)
    {
      ulong zValue = (ulong)((V3 << 16) + (V2 << 8) + V1);

      return new TFCValue(aSPN, zValue);
    }

    public static TFCValue MakeSPNBytes(ushort aSPN, TFCByteArray Data) => new TFCValue(aSPN, Data);

    //Conversion Functions

    public static double KilogramsToPounds(double aValue) => aValue / KilogramsPerPound;

    public static double CelsiusToFahrenheit(double aValue) => (aValue * 9 / 5) + 32;

    private static double FahrenheitToCelsius(double aValue) => (aValue - 32) * 5 / 9;

    private static double MilesToKilometers(double aValue) => aValue * KilometersPerMile;

    private static double KilometersToMiles(double aValue) => aValue / KilometersPerMile;

    private static double GallonsToLiters(double aValue) => (aValue / GallonsPerLiter);

    public static double LitersToGallons(double aValue) => (aValue * GallonsPerLiter);

    /// <summary>
    /// km/L divided by 1.6 gives miles per liter; dividing again by gallons per liter gives miles
    /// per gallon. Example: 10 km/L gives 6.25 / 0.264172052, about 23.66 mpg.
    /// </summary>
    private static double KMPLToMPG(double aValue) => aValue / KilometersPerMile / GallonsPerLiter;

    private static double MetersToFeet(double aValue) => (aValue * FeetPerMeter);

    private static double FeetToMeters(double aValue) => (aValue / FeetPerMeter);

    /// <summary>
    /// Goes from millimeters to meters, then to feet, then to inches: 25.4 mm gives 0.0254 *
    /// 3.2808399 * 12, about 1.0 inch.
    /// </summary>
    public static double MillimetersToInches(double aValue) => (aValue * FeetPerMeter * 12) / 1000;

    public static double kPaToPSI(double aValue) => (aValue * kPaToPSIFactor);

    public static double PaToPSI(double aValue) => (aValue * PaToPSIFactor);

    public static double PSIToPa(double aValue) => (aValue * PSIToPaFactor);

    public static double CubicMetersToCubicYards(double aValue) => (aValue * CubicYardsPerCubicMeter);

    /// <summary>
    /// One cubic meter is 1000 liters, so 1 gives about 264.17 gallons.
    /// </summary>
    public static double CubicMetersToGallons(double aValue) => (LitersToGallons(1000.0 * aValue));
    //SAE_J1939 Conversion Functions

    protected static TFCValue MakeSPNTemperature_255F(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, 0.0);
    
    protected static TFCValue MakeSPNTemperature_306F(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.2, 0.0);
    
    protected static TFCValue MakeSPNTemperature_320FR(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 2.5, 0.0, true);
    
    protected static TFCValue MakeSPNTemperature_510F(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 2.0, 0.0);
    
    protected static TFCValue MakeSPNTemperature_8192FR(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.25, 0.0, true);
    
    /// <summary>
    /// One degree Celsius per bit with a -40 offset, then converted to Fahrenheit. Example: raw 120
    /// gives 80 °C, which gives 176 °F; raw 251 to 255 is flagged.
    /// </summary>
    public static TFCValue MakeSPNTemperature_210CR(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, -40.0, CelsiusToFahrenheit);
    
    /// <summary>
    /// 1/32 degree per bit with a -273 offset over two bytes. Example: V1 = 0xA0, V2 = 0x2E is raw
    /// 11936, which gives 100 °C and then 212 °F.
    /// </summary>
    public static TFCValue MakeSPNTemperature_1735CR(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.03125, -273.0, CelsiusToFahrenheit);
    
    /// <summary>
    /// 0.4 percent per bit, so raw 250 gives 100 percent.
    /// </summary>
    public static TFCValue MakeSPNPercent_100(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.4, 0.0);  //%
    
    protected static TFCValue MakeSPNPercent_125(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.5, 0.0); //%
    
    /// <summary>
    /// Raw 0 to 250 maps to -125 to +125 percent; raw 125 gives 0.
    /// </summary>
    protected static TFCValue MakeSPNPercent_125R(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, -125.0); //%
    
    protected static TFCValue MakeSPNPercent_256(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, 0.0); //%
    
    /// <summary>
    /// Pressure helpers passing kPaToPSI return psi; those without a conversion return the scaled
    /// value unchanged.
    /// </summary>
    protected static TFCValue MakeSPNPressure_12kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.05, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_13kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.0498, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_43kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.169, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_110kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.0625, 0.0);
    
    protected static TFCValue MakeSPNPressure_110kPaR(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.125, 0.0, true);
    
    public static TFCValue MakeSPNPressure_125kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.5, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_153kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.6, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_220kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.125, 0.0);
    
    /// <summary>
    /// 1/128 kPa per bit with a -250 offset, so raw 32000 gives 0 kPa before the psi conversion.
    /// </summary>
    protected static TFCValue MakeSPNPressure_252kPaR(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.0078125, -250.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_440kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.25, 0.0);

    /// <summary>
    /// Example: raw 100 gives 200 kPa, which is about 29.01 psi.
    /// </summary>
    public static TFCValue MakeSPNPressure_510kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 2.0, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_879kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.5, 0.0);
    
    public static TFCValue MakeSPNPressure_1020kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 4.0, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_2040kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 8.0, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_1055kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.6, 0.0);
    
    protected static TFCValue MakeSPNPressure_3516kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 2.0, 0.0);
    
    public static TFCValue MakeSPNPressure_4000kPa(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 16.0, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_32127kPa(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.5, 0.0, kPaToPSI);
    
    protected static TFCValue MakeSPNPressure_45000kPa(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.1, 0.0);

    protected static TFCValue MakeSPNPressureRate_6425Pas(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.1, 0.0, PaToPSI);
    
    protected static TFCValue MakeSPNSpeed_128MPH(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.5, 0.0);
    
    /// <summary>
    /// 1/16 km/h per bit with a -7.8125 offset; raw 125 gives 0 and raw 250 gives 7.8125 km/h,
    /// which is 4.88 mph.
    /// </summary>
    protected static TFCValue MakeSPNSpeed_7KPHR(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.0625, -7.8125, KilometersToMiles);
    
    protected static TFCValue MakeSPNSpeed_250KPH(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, 0.0, KilometersToMiles);
    
    public static TFCValue MakeSPNSpeed_250KPH(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.00390625, 0.0, KilometersToMiles);
    
    /// <summary>
    /// If any input is flagged not available, the result is 0.0 and also flagged. Otherwise it
    /// multiplies the axle value by the left-right difference and a fixed factor. Example: 50 *
    /// (1.0 - 0.5) * 0.00777 is about 0.194.
    /// </summary>
    protected static TFCValue MakeSpeedLateralAcceleration(ushort aSPN, TFCValue AxleSpeed, TFCValue LeftSpeed, TFCValue RightSpeed)
    {
      if (AxleSpeed.NotAvailable || LeftSpeed.NotAvailable || RightSpeed.NotAvailable) {
        return new TFCValue(aSPN, 0.0, true);
      }

      double zValue = AxleSpeed.DoubleValue * (LeftSpeed.DoubleValue - RightSpeed.DoubleValue) * 0.007770007770007771;

      return new TFCValue(aSPN, zValue, false);
    }

    /// <summary>
    /// 1/8 rpm per bit: V1 = 0x80, V2 = 0x3E is raw 16000, which gives 2000 rpm.
    /// </summary>
    public static TFCValue MakeSPNRPM_8K(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.125, 0.0);
    
    protected static TFCValue MakeSPNRPM_16K(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.25, 0.0);
    
    protected static TFCValue MakeSPNRPM_128K(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 500.0, 0.0);
    
    public static TFCValue MakeSPNVoltage_3000V(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.05, 0.0);  //V
    
    protected static TFCValue MakeSPNCurrent_125AR(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, -125.0, true); //A
    
    protected static TFCValue MakeSPNCurrent_152AR(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.2, -153.6, true); //A
    
    protected static TFCValue MakeSPNCurrent_250A(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, 0.0, true); //A
    
    protected static TFCValue MakeSPNCurrent_306A(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.2, 0.0 ); //A

    protected static TFCValue MakeSPNRate_125KMPKG(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.001953125, 0.0);//kMPg

    /// <summary>
    /// 1/512 km/L per bit, then converted to mpg by KMPLToMPG.
    /// </summary>
    protected static TFCValue MakeSPNRate_125KMPL(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.001953125, 0.0, KMPLToMPG);//kMPg

    protected static TFCValue MakeSPNRate_256MPG(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.00390625, 0.0);  //mpg
    
    protected static TFCValue MakeSPNDistance_Miles(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.1, 0.0);
    
    /// <summary>
    /// 1/8 km per bit over four unsigned bytes, then divided by 1.6 to give miles.
    /// </summary>
    public static TFCValue MakeSPNDistance_KM(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.125, 0.0, KilometersToMiles);
    
    protected static TFCValue MakeSPNDistance_Meters(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 1.0, 0.0, MetersToFeet);
    
    public static TFCValue MakeSPNDistance_Meters(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.005, 0.0, KilometersToMiles);
    
    public static TFCValue MakeSPNTime_Hours(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.05, 0.0);
    
    protected static TFCValue MakeSPNVolume_Gal(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.125, 0.0);
    
    protected static TFCValue MakeSPNVolume_Gal(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.125, 0.0);
    
    /// <summary>
    /// Half a liter per bit, then converted to gallons; raw 2000 gives 1000 L, about 264.17
    /// gallons.
    /// </summary>
    public static TFCValue MakeSPNVolume_2TL(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.5, 0.0, LitersToGallons);
    
    public static TFCValue MakeSPNVolume_4ML(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.001, 0.0, LitersToGallons);
    
    /// <summary>
    /// Four unsigned bytes at 1e-7 per bit with a -210 offset, so raw 0 gives -210 and raw
    /// 2100000000 gives 0.
    /// </summary>
    protected static TFCValue MakeSPNBearing_211DR(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 0.0000001, -210.0);
    
    protected static TFCValue MakeSPNBearing_502D(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.0078125, 0.0);
    
    protected static TFCValue MakeSPNBearing_302DR(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.0078125, -200.0);
    
    protected static TFCValue MakeSPNBearing_655D(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.01, 0.0);
    
    protected static TFCValue MakeSPNPower_32000kW(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.5, 0.0);
    
    protected static TFCValue MakeSPNPower_49000kW(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.745, 0.0);
    
    protected static TFCValue MakeSPNRate_1024GPH(ushort aSPN, byte V1, byte V2) =>  MakeSPNFloat(aSPN, V1, V2, 0.015625, 0.0);  //gph
    
    public static TFCValue MakeSPNRate_3213LPH(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.05, 0.0, LitersToGallons);
    
    protected static TFCValue MakeSPNRev_4295M(ushort aSPN, byte V1, byte V2, byte V3, byte V4) => MakeSPNFloat(aSPN, V1, V2, V3, V4, 1000.0, 0.0);
    
    protected static TFCValue MakeSPNAltitude_5532MR(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.125, -2500.0, MetersToFeet);
    
    protected static TFCValue MakeSPN_NGF_Weight_kg(ushort aSPN, byte V0, byte V1, byte V2, byte V3) => MakeSPNFloat(aSPN, V0, V1, V2, V3, 0.5, 0.0);

    //General Functions
    public static ushort ExtractTrafficRecordPGN(ulong aPGNKey) => TPGNTrafficList.ExtractPGN(aPGNKey);

    public static ushort ExtractTrafficRecordSource(ulong aPGNKey) => TPGNTrafficList.ExtractSource(aPGNKey);

    public static TFCValue MakeTimeOfDay(ushort aSPN) => new TFCValue(aSPN, ClockTimeOfDay);

    public static TFCValue MakeDayOfWeek(ushort aSPN) => new TFCValue(aSPN, ClockDayOfWeek);

    /// <summary>
    /// The cast keeps only the low 16 bits of the tick count, so this value wraps every 65536
    /// ticks.
    /// </summary>
    public static TFCValue MakeClockTicks(ushort aSPN) => new TFCValue(aSPN, (ushort)TFCDateTime.Ticks);

    public static bool IsJ1708PGN(ushort aPGN) => aPGN < J1939PGNBoundary;

    /// <summary>
    /// Exactly one of IsJ1708PGN and IsJ1939PGN is true for any ushort.
    /// </summary>
    public static bool IsJ1939PGN(ushort aPGN) => aPGN >= J1939PGNBoundary;

    /// <summary>
    /// Each network has its own lookup table; a network value outside the four cases falls back to
    /// the source number in decimal.
    /// </summary>
    public static string SourceName(TECUNetwork aNetwork, ushort aSource)
    {
      switch (aNetwork) {

        case TECUNetwork.J1708:
          return TJBusMIDUtilities.Name(aSource);

        case TECUNetwork.J1939:
          return TJBusSourceAddress.Name(aSource);

        case TECUNetwork.Other:
          return TJBusOtherSourceUtilities.Name(aSource);

        case TECUNetwork.None:
          return TJBusSpecialSourceUtilities.Name(aSource);

        default:
          return aSource.ToString();
      }
    }


    /// <summary>
    /// 1/1024 per bit over two bytes with a -31.374 offset; raw 0 gives -31.374.
    /// </summary>
    public static TFCValue MakeSteeringWheelAngle(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.0009765625, -31.374);
    
    public static TFCValue MakeYawRate(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.0001220703125, -3.92);
    
    /// <summary>
    /// The factor and offset are 1/2048 and -15.687 divided by g, so raw 32128 gives about 0.
    /// </summary>
    public static TFCValue MakeLateralAcceleration(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 4.9790830711812905E-05, -1.599628823298476);
    
    /// <summary>
    /// The factor is 0.1 * MeterperSecondtoMPH and the offset is -12.5 * MeterperSecondtoMPH, so
    /// raw 125 gives 0 and each step is 0.1 m/s² expressed in mph per second.
    /// </summary>
    public static TFCValue MakeLongitudinalAcceleration(ushort aSPN, byte V1) => MakeSPNFloat(aSPN, V1, 0.22369418500000002, -27.961773125);
    
    /// <summary>
    /// The factor is 0.01 / g and the offset is -320 / g, so raw 32000 gives 0 g.
    /// </summary>
    public static TFCValue MakeExtendedAccelerationInG(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.0010197162129779284, -32.630918815293704);

    /// <summary>
    /// The same raw scale as the g version, multiplied by MeterperSecondtoMPH instead: 0.01 *
    /// 2.23694185 per bit and -320 * 2.23694185 as offset.
    /// </summary>
    public static TFCValue MakeExtendedAccelerationInMPHPerS(ushort aSPN, byte V1, byte V2) => MakeSPNFloat(aSPN, V1, V2, 0.022369418500000002, -715.8213920000001);
    }
}
