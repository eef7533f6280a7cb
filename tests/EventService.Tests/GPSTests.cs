/*
 * Tests GPS handling. A service run takes NMEA sentences through GPSUPDATE intents and device
 * fixes through its LocationManager's Post, and reports them as FCGPS items. The other tests call
 * the sentence parsers, the sunrise calculation and the motion rates directly. A sentence counts
 * only with a right checksum and a valid fix. Speeds are checked in miles an hour, taken from
 * knots or m/s.
 */
using System.Text.Json;
using Android.Content;
using Android.Locations;
using GalleDor.GPS;
using GalleDor.Utilities;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// GPS updates (NMEA sentences) and location fixes from the device as items; the rules they rest on.
  /// </summary>
  public class GPSTests
  {
    // London, 21 June 2024: sunrise 04:43 BST (03:43 UTC), sunset 21:21 BST (20:21 UTC)
    private const double LondonLatitude = 51.5074;
    /// <summary>
    /// 00007.6680,W is 0 degrees 7.668 minutes west: 7.668 / 60 = 0.1278, so -0.1278.
    /// </summary>
    private const double LondonLongitude = -0.1278;

    [Fact]
    public void FixesFromSentencesAndFromTheDeviceShowAsItems()
    {
      string[] anItems = { "FCGPSLatitude", "FCGPSLongitude", "FCGPSSpeed", "FCGPSDistance", "FCGPSDaylight" };
      using TServiceRun aRun = new TServiceRun();
      aRun.Send("com.fc.vee.EVENTSERVICE");
      aRun.Send("com.fc.vee.EVENTSERVICE");   // a second start keeps one location handler
      // Two fixes 5 s apart at 40 knots; 40 × 1.150779 gives the 46.031 mph checked below.
      aRun.Send("com.fc.vee.GPSUPDATE", new { gpsNMEA = "$GPRMC,034000.00,A,5130.4440,N,00007.6680,W,40.0,0.0,210624,,*1D\r\n$GPGGA,034000.00,5130.4440,N,00007.6680,W,1,08,0.9,30.0,M,46.9,M,,*4C" });
      aRun.Send("com.fc.vee.GPSUPDATE", new { gpsNMEA = "$GPRMC,034005.00,A,5130.5000,N,00007.6680,W,40.0,0.0,210624,,*19\r\n$GPGGA,034005.00,5130.5000,N,00007.6680,W,1,08,0.9,30.0,M,46.9,M,,*48" });
      Dictionary<string, JsonElement> aReport = aRun.Report(anItems);
      // The later fix, 5130.5000 N: 51 + 30.5 / 60 = 51.508333.
      Assert.Equal(51.508333, aReport["FCGPSLatitude"].GetDouble(), 6);
      Assert.Equal(LondonLongitude, aReport["FCGPSLongitude"].GetDouble(), 6);
      Assert.Equal(46.031, aReport["FCGPSSpeed"].GetDouble(), 3);
      Assert.Equal(340.49, aReport["FCGPSDistance"].GetDouble(), 2);

      // a wrong checksum, then a void fix: nothing changes
      aRun.Send("com.fc.vee.GPSUPDATE", new { gpsNMEA = "$GPRMC,034600.00,A,5131.0000,N,00007.6680,W,40.0,0.0,210624,,*1F" });
      aRun.Send("com.fc.vee.GPSUPDATE", new { gpsNMEA = "$GPRMC,034600.00,V,5131.0000,N,00007.6680,W,40.0,0.0,210624,,*09" });
      // Compared as raw JSON text, so any change in any item fails.
      Assert.Equal(aReport.Values.Select(aValue => aValue.GetRawText()), aRun.Report(anItems).Values.Select(aValue => aValue.GetRawText()));

      // the device's fixes on the equator, where it is now noon, then midnight: daylight is now, at the fix's place
      LocationManager aLocationManager = (LocationManager)aRun.Service.GetSystemService(Context.LocationService);
      // Local solar time is UTC hours + longitude / 15, so noon falls at (12 - hours) × 15. At
      // 03:00 UTC that is 135 degrees east.
      double aNoonLongitude = (12 - DateTime.UtcNow.TimeOfDay.TotalHours) * 15;
      aLocationManager.Post(Fix(aNoonLongitude));
      aReport = aRun.Report(anItems);
      Assert.Equal(0, aReport["FCGPSLatitude"].GetDouble(), 6);
      // The fix's speed is 10 m/s: 10 × 2.23694 = 22.369 mph.
      Assert.Equal(22.369, aReport["FCGPSSpeed"].GetDouble(), 3);
      Assert.True(aReport["FCGPSDaylight"].GetBoolean());
      // 180 degrees on from noon is midnight. Fix wraps it: 135 + 180 = 315, then (315 + 540) %
      // 360 - 180 = -45.
      aLocationManager.Post(Fix(aNoonLongitude + 180));
      Assert.False(aRun.Report(anItems)["FCGPSDaylight"].GetBoolean());
    }

    private static Location Fix(double aLongitude)
    {
      // The fix's time is now, so daylight is judged at the present moment.
      return new Location(LocationManager.GpsProvider)
      {
        Latitude = 0, Longitude = (aLongitude + 540) % 360 - 180, Speed = 10f, Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
      };
    }

    [Fact]
    public void SunriseAndSunsetInLondonAtMidsummer()
    {
      DateTime aDay = new DateTime(2024, 6, 21, 12, 0, 0, DateTimeKind.Utc);
      DateTime aSunrise = TCurrentSolar.SunriseByDate(aDay, LondonLatitude, LondonLongitude);
      DateTime aSunset = TCurrentSolar.SunsetByDate(aDay, LondonLatitude, LondonLongitude);
      // Both ranges are in UTC and allow a minute either side.
      Assert.InRange(aSunrise, aDay.Date.AddMinutes(3 * 60 + 42), aDay.Date.AddMinutes(3 * 60 + 44));
      Assert.InRange(aSunset, aDay.Date.AddMinutes(20 * 60 + 20), aDay.Date.AddMinutes(20 * 60 + 22));
    }

    [Fact]
    public void SentencesAreReadOnlyWithTheirChecksumAndAFix()
    {
      // 4807.038 N is 48 + 7.038 / 60 = 48.1173. 01131.000 E is 11.516667. 22.4 knots is 25.777
      // mph.
      const string aRMC = "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A";
      const string aGGA = "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47";
      // any delimiter, or none, between the sentences
      TGPSRMCRecord aFix = TGPSRMCRecord.Parse(aGGA + "|" + aRMC);
      Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 19, DateTimeKind.Utc), aFix.FixDateTime);
      Assert.Equal(48.1173, aFix.Latitude, 6);
      Assert.Equal(11.516667, aFix.Longitude, 6);
      Assert.Equal(25.777, aFix.Speed, 3);
      // The GGA parser finds its sentence even when it runs straight on after an RMC.
      TGPSGGARecord aGGAFix = TGPSGGARecord.Parse(aRMC + aGGA);
      Assert.Equal(545.4, aGGAFix.Altitude);
      Assert.Equal(8, aGGAFix.NumberOfSatellites);

      // south and west are negative; a wrong checksum is passed over for a right one
      TGPSRMCRecord aSouthWest = TGPSRMCRecord.Parse(aRMC.Replace("*6A", "*6B") + "\n$GPRMC,235959.50,A,3352.128,S,15112.558,W,0.0,,311299,,*15");
      Assert.Equal(-33.8688, aSouthWest.Latitude, 6);
      Assert.Equal(-151.209300, aSouthWest.Longitude, 6);
      Assert.Equal(new DateTime(1999, 12, 31, 23, 59, 59, 500, DateTimeKind.Utc), aSouthWest.FixDateTime);

      // A wrong checksum with no other sentence gives null. So do a V status, a GGA fix of quality
      // 0 with no position, and an RMC parse of a GGA sentence alone.
      Assert.Null(TGPSRMCRecord.Parse(aRMC.Replace("*6A", "*6B")));
      Assert.Null(TGPSRMCRecord.Parse("$GPRMC,123519,V,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*7D"));
      Assert.Null(TGPSGGARecord.Parse("$GPGGA,123519,,,,,0,00,,,M,,M,,*6B"));
      Assert.Null(TGPSRMCRecord.Parse(aGGA));
    }

    [Fact]
    public void ATurnAcrossNorthAndASlowingKeepTheirSigns()
    {
      DateTime aTime = new DateTime(2024, 6, 21, 12, 0, 0, DateTimeKind.Utc);
      TGPSRMCRecord aPrevious = new TGPSRMCRecord { FixDateTime = aTime, TrackAngle = 350, Speed = 30 };
      TGPSRMCRecord aCurrent = new TGPSRMCRecord { FixDateTime = aTime.AddSeconds(2), TrackAngle = 10, Speed = 20 };
      // From 350 to 10 degrees is a 20-degree turn through north, not -340. Over 2 s that is 10
      // degrees a second.
      Assert.Equal(TSolar.Radians(10), TGPSUtilities.YawRate(aPrevious, aCurrent), 9);
      Assert.True(TGPSUtilities.LateralAcceleration(aPrevious, aCurrent) > 0);
      // 30 to 20 mph is -10 mph, or -4.47 m/s, over 2 s.
      Assert.Equal(-10 / 2.23694185 / 2, TGPSUtilities.LongitudinalAcceleration(aPrevious, aCurrent), 9);
      // Turning back from 10 to 350 degrees gives the same rate with a negative sign.
      Assert.Equal(-TSolar.Radians(10), TGPSUtilities.YawRate(aCurrent, new TGPSRMCRecord { FixDateTime = aTime.AddSeconds(4), TrackAngle = 350 }), 9);
    }
  }
}
