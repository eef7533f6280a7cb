using GalleDor.FCEventLog;
using GalleDor.Threads;
using GalleDor.Enumerations;

namespace GalleDor.JBusService
{
  public enum TJBusServiceStatus
  {
    Unknown = 0,
    NoConfiguration = 1,
    Initializing = 2,
    Initialized = 3,
    DetectingCANBaudRate = 4,
    Connecting = 5,
    Connected = 6,
    NoConnection = 7,
    Disconnecting = 8,
    Disconnected = 9
  }

  public enum TSourceStatus
  {
    NotPresent = 0,     // Source was requested, but is not present (no CAN baudrate configured)
    NotActive = 1,      // Source is available, but not yet being used (no interest has been expressed)
    Active = 2,         // Source is available and is in use
  }

  internal delegate void TRawDataIntercept(byte[] aData);
}

namespace GalleDor.Enumerations
{
  internal enum TJBusStatusLight : ushort
  {
    Off = 0,
    On = 1,
    Error = 2,
    NA = 3,
  }

  internal enum TJBusSpecialSources : ushort
  {
    AllSources = 0xFFFD,      // Tells J-Bus to send all source messages
    NoSource = 0xFFFE,        // Refresh being used, but no source messages requested
    UnknownSource = 0xFFFF    // Use unknown sources to the Service
  }
}
