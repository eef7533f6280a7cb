/*
 * Holds one tire's readings and status codes and turns them into an overall severity and readable
 * text. GetStatus combines the wheel sensor, tire leak, temperature and pressure threshold codes
 * into Normal, Warning or Critical. The string builders reuse the same normal and critical tests,
 * so the text shown matches the severity. Records are equal by ID alone.
 */
using GalleDor.DataClasses;
using GalleDor.USCulture;

namespace GalleDor.JBusDataClasses
{
  public class TTirePressureRecord : TFCObject
  {
    public ulong ID;
    /// <summary>
    /// The axle is in the high nibble and the tire in the low nibble, as GetLocationString reads
    /// it; 0x23 gives Axle 2, Tire 3.
    /// </summary>
    public int Location; //Axle.Tire

    public double Pressure; //kPa

    public double Temperature; //C

    public int CTIWheelSensorStatus;

    public int CTITireStatus;

    public int CTIWheelEndElectricalFault;

    public int CTITireTemperatureStatus;

    public double TireAirLeakageRate; // kPa/min

    public int TirePressureThresholdDetection;

    public const int StatusNormal = 0;
    public const int StatusWarning = 1;
    public const int StatusCritical = 2;

    private const int SimpleStatusOff = 0;
    private const int SimpleStatusOn = 1;
    private const int SimpleStatusError = 2;
    private const int SimpleStatusNotAvailable = 3;

    private const int TPTDExtremeOver = 0;
    private const int TPTDOver = 1;
    private const int TPTDNormal = 2;
    private const int TPTDUnder = 3;
    private const int TPTDExtremeUnder = 4;
    private const int TPTDAcrossAxleFault = 5;
    private const int TPTDError = 6;
    private const int TPTDNotAvailable = 7;

    public TTirePressureRecord()
    {
    }

    public override TFCObject Duplicate()
    {
      return new TTirePressureRecord()
             {
               ID = ID,
               Location = Location,
               Pressure = Pressure,
               Temperature = Temperature,
               CTIWheelSensorStatus = CTIWheelSensorStatus,
               CTITireStatus = CTITireStatus,
               CTIWheelEndElectricalFault = CTIWheelEndElectricalFault,
               CTITireTemperatureStatus = CTITireTemperatureStatus,
               TireAirLeakageRate = TireAirLeakageRate,
               TirePressureThresholdDetection = TirePressureThresholdDetection
             };
    }

    public override bool Compare(TFCObject aValue)
    {
      if (aValue == null)
        return false;
      // Compares only IDs, so records with different readings but the same ID count as equal. An
      // argument of another TFCObject type makes the cast throw.
      return (ID == ((TTirePressureRecord)aValue).ID);
    }

    public int DetailedStatus
    {
      get { return GetDetailedStatus(); }
    }

    private int GetDetailedStatus()
    {
      // Packs the codes into two-bit slots at bits 0, 2, 4 and 6, with the threshold code from bit
      // 8. Example: sensor 1, tire 0, fault 0, temperature 1, threshold 2 gives 1 + 64 + 512 =
      // 577.
      return (CTIWheelSensorStatus + (CTITireStatus << 2) + (CTIWheelEndElectricalFault << 4) +
              (CTITireTemperatureStatus << 6) + (TirePressureThresholdDetection << 8));
    }

    public int Status
    {
      get { return GetStatus(); }
    }

    private int GetStatus()
    {
      // Any wheel sensor code other than 1 or 3 gives Warning whatever the other codes say. A new
      // record with all zeros is therefore a Warning.
      if (IsWheelSensorStatusNormal())
      {
        var isTireStatusNormal = IsSimpleStatusNormal(CTITireStatus);
        var isTemperatureStatusNormal = IsSimpleStatusNormal(CTITireTemperatureStatus);
        var isPressureThresholdDetectionNormal = IsTPTDNormal(TirePressureThresholdDetection);
        if (isTireStatusNormal && isTemperatureStatusNormal && isPressureThresholdDetectionNormal)
          return StatusNormal;
        
        // Critical means the leak or temperature code is On, or the pressure is extreme over or
        // extreme under. Other non-normal codes, such as Error (2) or a plain Over (1), fall
        // through to Warning.
        if (IsSimpleStatusCritical(CTITireStatus) || IsSimpleStatusCritical(CTITireTemperatureStatus) ||
            IsTPTDCritical(TirePressureThresholdDetection))
        {
          return StatusCritical;
        }
        return StatusWarning;
      }
      return StatusWarning;
    }

    private bool IsWheelSensorStatusNormal()
    {
      // These are the codes GetDeviceStatusString shows as Monitoring and Not Supported.
      return ((CTIWheelSensorStatus == 1) || (CTIWheelSensorStatus == 3));
    }

    private static bool IsSimpleStatusNormal(int aSimpleStatus)
    {
      // Not Available counts as normal, so a tire lacking a sensor does not raise an alarm for
      // that field.
      return ((aSimpleStatus == SimpleStatusOff) || (aSimpleStatus == SimpleStatusNotAvailable));
    }

    private static bool IsSimpleStatusCritical(int aSimpleStatus)
    {
      return (aSimpleStatus == SimpleStatusOn);
    }

    private static bool IsTPTDNormal(int aTPTDStatus)
    {
      return ((aTPTDStatus == TPTDNormal) || (aTPTDStatus == TPTDNotAvailable));
    }

    private static bool IsTPTDCritical(int aTPTDStatus)
    {
      return ((aTPTDStatus == TPTDExtremeOver) || (aTPTDStatus == TPTDExtremeUnder));
    }

    private string GetStatusString()
    {
      var lStatus = GetStatus();
      return "Status: " + ((lStatus == StatusWarning) ? "Warning" : ((lStatus == StatusNormal) ? "Normal" : "Critical"));
    }

    private string GetDeviceStatusString()
    {
      switch (CTIWheelSensorStatus)
      {
        case 0:
          return "Not Monitoring";
        case 1:
          return "Monitoring";
        case 2:
          return "Not Defined";
        case 3:
          return "Not Supported";
        default:
          return "Unknown";
      }
    }

    private string GetSensorStatusString()
    {
      switch (CTIWheelEndElectricalFault)
      {
        case 0:
          return "Ok";
        case 1:
          return "Fault - See Manual";
        case 2:
          return "Error";
        case 3:
          return "Not Supported";
        default:
          return "'Unknown";
      }
    }

    private string GetTireStatusString()
    {
      // The leak rate is shown only for codes 0 and 1; the other codes show their label alone.
      var tLeak = USInfo.ToString(TireAirLeakageRate, "F2");
      switch (CTITireStatus)
      {
        case 0:
          return tLeak + " None";
        case 1:
          return tLeak + " Detected";
        case 2:
          return "Error";
        case 3:
          return "Not Supported";
        default:
          return "Unknown";
      }
    }

    private string GetTemperatureStatusString()
    {
      var tTemp = USInfo.ToString(Temperature, "F2");
      switch (CTITireTemperatureStatus)
      {
        case 0:
          return tTemp + " Ok";
        case 1:
          return tTemp + " Over";
        case 2:
          return "Error";
        case 3:
          return "Not Supported";
        default:
          return "Unknown";
      }
    }

    private string GetTPTDStatusString()
    {
      // The pressure value is left off for Error, Not Available and unknown codes.
      var tPressure = USInfo.ToString(Pressure, "F2");
      switch (TirePressureThresholdDetection)
      {
        case TPTDExtremeOver:
          return tPressure + " Extreme Over";
        case TPTDOver:
          return tPressure + " Over";
        case TPTDNormal:
          return tPressure + " Normal";
        case TPTDUnder:
          return tPressure + " Under";
        case TPTDExtremeUnder:
          return tPressure + " Extreme Under";
        case TPTDAcrossAxleFault:
          return tPressure + " Across Axle Fault";
        case TPTDError:
          return "Error";
        case TPTDNotAvailable:
          return "Not Available";
        default:
          return "Unknown";
      }
    }

    private string GetDetailedStatusString()
    {
      var tResult = string.Format("Device: {0} Sensor: {1} Leak: {2} Temperature: {3} Pressure: {4}",
                                  GetDeviceStatusString(),
                                  GetSensorStatusString(), GetTireStatusString(), GetTemperatureStatusString(),
                                  GetTPTDStatusString());
      return tResult;
    }

    private string GetLocationString()
    {
      return string.Format("Axle: {0} Tire: {1}", ((Location >> 4) & 15), (Location & 15));
    }

    public string StatusToString()
    {
      return string.Format("{0} {1} {2}", GetLocationString(), GetStatusString(),
                           GetDetailedStatusString());
    }

    private string GetCriticalDetailedStatusString()
    {
      // Each part is included only when its own test is critical, so a Warning record can produce
      // an empty detail.
      var tLeak = IsSimpleStatusCritical(CTITireStatus)
                    ? "Leak: " + GetTireStatusString() + @" "
                    : @"";
      var tTemp = IsSimpleStatusCritical(CTITireTemperatureStatus)
                    ? "Temperature: " + GetTemperatureStatusString() + @" "
                    : @"";
      var tPressure = IsTPTDCritical(TirePressureThresholdDetection)
                        ? "Pressure: " + GetTPTDStatusString() + @" "
                        : @"";

      return string.Format("{0}{1}{2}", tLeak, tTemp, tPressure);
    }

    public string CriticalToString()
    {
      return string.Format("{0} {1} {2}", GetLocationString(), GetStatusString(),
                           GetCriticalDetailedStatusString());
    }

    private string GetAlarmDetailedStatusString()
    {
      // When the wheel sensor code is not normal, the readings are skipped and only the electrical
      // fault text is shown, matching GetStatus, which makes such a record a Warning.
      if (IsWheelSensorStatusNormal())
      {
        var tLeak = IsSimpleStatusNormal(CTITireStatus)
                      ? @""
                      : "Leak: " + GetTireStatusString() + @" ";
        var tTemp = IsSimpleStatusNormal(CTITireTemperatureStatus)
                      ? @""
                      : "Temperature: " + GetTemperatureStatusString() + @" ";
        var tPressure = IsTPTDNormal(TirePressureThresholdDetection)
                          ? @""
                          : "Pressure: " + GetTPTDStatusString() + @" ";

        return string.Format("{0}{1}{2}", tLeak, tTemp, tPressure);
      }
      return "Sensor: " + GetSensorStatusString();
    }

    public string AlarmToString()
    {
      return string.Format("{0} {1} {2}", GetLocationString(), GetStatusString(),
                           GetAlarmDetailedStatusString());
    }

    public override string ToString()
    {
      return StatusToString();
    }
  }
}
