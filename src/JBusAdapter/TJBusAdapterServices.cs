using System;

using GalleDor.Debug;
using GalleDor.FCEventLog;
using GalleDor.JBusDataSource;
using GalleDor.JBus;

namespace GalleDor.JBusAdapter
{
  [Flags]
  public enum TAdapterTrafficType
  {
    None = 0,
    J1708 = 0x0001,
    J1939 = 0x0002,
    GPS = 0x0004,
  }

  public enum TCANDetectionStatus
  {
    Unknown = 0,              // Not yet evaluated
    BaudrateMismatch = 1,     // Configured source(s) do not match CAN bus baud source
    NoCANTraffic = 2,         // No CAN traffic has ever been detected
    BaudrateInvalid = 3,      // CAN bus traffic does not match configuration; not enabling J1939
    BaudrateValid = 4,        // CAN bus traffic matches configuration; enable J1939
  }

  public enum TAdapterMessageType
  {
    Adapter = 0,
    J1939 = 1,
    J1708 = 2,
    Bad = 3,
    Other = 4,
    Unknown = 5,
    Raw = 6,
  }
}
