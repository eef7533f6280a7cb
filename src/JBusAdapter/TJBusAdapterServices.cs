using System;

using GalleDor.Debug;
using GalleDor.FCEventLog;
using GalleDor.JBusDataSource;
using GalleDor.JBus;
using GalleDor.DataClasses;
using GalleDor.DigiWVA;
using GalleDor.Enumerations;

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

  /// <summary>
  /// An adapter turns what its data source reads into responses, and makes the commands
  /// (initialize, filters, requests) that are written to the data source.
  /// </summary>
  public abstract class TJBusAdapter
  {
    protected readonly TRequestMessageState fRequestMessageState;

    protected TJBusAdapter(TRequestMessageState aRequestMessageState)
    {
      fRequestMessageState = aRequestMessageState;
    }

    /// <summary>
    /// The next response of the data read; null data takes the next response of data read before, null when none is left.
    /// </summary>
    public abstract TJBusResponse ProcessData(TFCByteArray Data, bool processNow);

    public abstract TFCByteArray RequestData(ushort aPGN);

    /// <summary>
    /// A request for the PGN on the network the caller names, whatever network the PGN's value would suggest.
    /// </summary>
    public TFCByteArray RequestData(bool anIsJ1939, ushort aPGN)
    {
      return anIsJ1939 ? DNCDRequestDataJ1939(aPGN) : DNCDRequestDataJ1708(aPGN);
    }

    protected abstract TFCByteArray DNCDRequestDataJ1708(ushort aPGN);

    protected abstract TFCByteArray DNCDRequestDataJ1939(ushort aPGN);

    public abstract TFCByteArray Initialize(bool aSilent, TCANBaudRate aCANBaudRate);

    public abstract TFCByteArray EstablishFilters(bool anEngineOnly, ushort[] aPGNList);

    public abstract TFCByteArray BypassFilters();

    protected abstract string GetVendorInformation();

    public abstract bool IsJ1708(byte[] data);

    public abstract bool IsJ1939(byte[] data);

    public abstract bool IsDiagnostic(byte[] data);

    public abstract TCANDetectionStatus DetermineCANDetectionStatus(TCANBaudRate aBaudrate);

    public abstract void AutoDetect(bool anActive, TCANBaudRate aBaudrate);
  }

  public static class TJBusAdapterFactory
  {
    /// <summary>
    /// The adapter of this type; null for a type that has none.
    /// </summary>
    public static TJBusAdapter Create(TJBusAdapterType anAdapterType, TRequestMessageState aRequestMessageState)
    {
      switch (anAdapterType)
      {
        case TJBusAdapterType.DigiWVA:
          return new TDigiWVAAdapter(aRequestMessageState);
        default:
          return null;
      }
    }
  }
}
