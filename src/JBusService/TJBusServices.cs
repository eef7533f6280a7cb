using GalleDor.FCEventLog;
using GalleDor.Threads;
using GalleDor.Enumerations;
using GalleDor.DataClasses;
using GalleDor.DigiWVA;
using GalleDor.FCDateTime;
using GalleDor.JBusAdapter;
using GalleDor.JBusDataClasses;
using GalleDor.JBusDataSource;
using GalleDor.JPacket;
using GalleDor.Utilities;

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

  /// <summary>
  /// The vehicle bus: the adapter and data source of the loader's configuration. What the data source reads
  /// the adapter turns into responses; their SPN values go to the value callback, their diagnostic codes
  /// to the diagnostics list. The filters ask for the SPNs that the active SPNs callback returns.
  /// </summary>
  public class TJBusService
  {
    public delegate void TSPNValueCallback(ushort aSPN, TFCVARIANT aValue);
    public delegate ushort[] TActiveSPNsCallback();

    private const string TAG = "TJBusService";
    private readonly TJBusAdapterType fAdapterType;
    private readonly TJBusNetworkType fNetworkType;
    private readonly TJBusDataSourceType fDSType;
    private readonly string fDSName;
    private readonly TSPNValueCallback fSPNValueCallback;
    private readonly TActiveSPNsCallback fActiveSPNsCallback;
    private readonly TDiagnosticList fDiagnostics = new TDiagnosticList();
    private TJBusAdapter fAdapter;
    private TJBusDataSource fDataSource;

    public TJBusService(TJBusAdapterType anAdapterType, TJBusNetworkType aNetworkType, TJBusDataSourceType aDSType, string aDSName,
      TSPNValueCallback aSPNValueCallback, TActiveSPNsCallback anActiveSPNsCallback)
    {
      fAdapterType = anAdapterType;
      fNetworkType = aNetworkType;
      fDSType = aDSType;
      fDSName = aDSName;
      fSPNValueCallback = aSPNValueCallback;
      fActiveSPNsCallback = anActiveSPNsCallback;
    }

    public TJBusDataSource DataSource => fDataSource;

    public TDiagnosticRecord[] DiagnosticRecords()
    {
      lock (fDiagnostics)
      {
        return fDiagnostics.Records();
      }
    }

    /// <summary>
    /// Starts the data source, initializes the adapter and establishes the filters; false when the adapter type has no adapter.
    /// </summary>
    public bool Start()
    {
      TDebugUtilities.LogRecord(TAG, "Start " + fAdapterType + " " + fNetworkType + " " + fDSType + " " + fDSName);
      fAdapter = TJBusAdapterFactory.Create(fAdapterType, TRequestMessageState.Allow);
      if (fAdapter == null)
      {
        TDebugUtilities.LogRecord(TAG, "No adapter for " + fAdapterType);
        return false;
      }
      fDataSource = TJBusDataSourceFactory.Create(fAdapterType, fDSType, fDSName, TCANTransceiverState.Silent, TCANBaudRate.BRDefault);
      fDataSource.Start(DSCallback);
      fDataSource.WriteImmediate(fAdapter.Initialize(fDataSource.CANSilent, fDataSource.CANBaudRate).GetData());
      ReestablishFilters();
      return true;
    }

    public void Stop()
    {
      fDataSource.Stop();
      fDataSource.Dispose();
      TDebugUtilities.LogRecord(TAG, "Stopped");
    }

    public bool RequestPGN(bool anIsJ1939, ushort aPGN)
    {
      return fDataSource.Write(fAdapter.RequestData(anIsJ1939, aPGN).GetData());
    }

    /// <summary>
    /// Establishes the filters of the active SPNs, or bypasses the filters.
    /// </summary>
    public void HWMessageFilter(bool anEstablish, bool anEngineOnly)
    {
      byte[] lCommand = (anEstablish ? fAdapter.EstablishFilters(anEngineOnly, fActiveSPNsCallback()) : fAdapter.BypassFilters()).GetData();
      TDebugUtilities.LogRecord(TAG, (anEstablish ? "Establish" : "Bypass") + " filters " + TDebugUtilities.BytesToString(lCommand));
      fDataSource.Write(lCommand);
    }

    public void ReestablishFilters()
    {
      HWMessageFilter(true, false);
    }

    private void DSCallback(byte[] aBytes, bool aProcessNow)
    {
      TJBusResponse lResponse = fAdapter.ProcessData(new TFCByteArray(aBytes), aProcessNow);
      while (lResponse != null)
      {
        if (lResponse.ResponseClass == TJBusResponse.TClass.DigiWVA)
        {
          ProcessDigiWVAPacket(lResponse.ResponseData.DigiWVAPacket);
        }
        lResponse = fAdapter.ProcessData(null, aProcessNow);
      }
    }

    private void ProcessDigiWVAPacket(TDigiWVABasePacket aPacket)
    {
      switch (aPacket.PacketClass)
      {
        case TDigiWVAPacketClass.SPNSubscription:
          TDigiWVASPNSubscriptionPacket lSubscription = (TDigiWVASPNSubscriptionPacket)aPacket;
          InstrumentIn(lSubscription.SPN, lSubscription.Value);
          fSPNValueCallback((ushort)lSubscription.SPN, lSubscription.Value);
          break;
        case TDigiWVAPacketClass.DTCAlert:
          TDigiWVADTCAlertPacket lAlert = (TDigiWVADTCAlertPacket)aPacket;
          UpdateCodes(lAlert.Network, lAlert.Source, lAlert.PGN, lAlert.Value);
          break;
        case TDigiWVAPacketClass.ActiveDTCResponse:
          TDigiWVAActiveDTCResponsePacket lActive = (TDigiWVAActiveDTCResponsePacket)aPacket;
          UpdateCodes(lActive.Network, lActive.Source, lActive.PGN, lActive.Value);
          break;
      }
    }

    private void UpdateCodes(TECUNetwork aNetwork, int aSource, int aPGN, byte[] aCodes)
    {
      TJBusMessage lMessage = new TJBusMessage(aNetwork) { TimeStamp = TFCDateTime.Ticks, PGN = (ushort)aPGN, Source = (ushort)aSource };
      lMessage.Data.SetData(aCodes);
      lock (fDiagnostics)
      {
        fDiagnostics.UpdateCodes(lMessage);
      }
    }

    private static void InstrumentIn(int aSPN, TFCVARIANT aValue)
    {
      switch ((TJBusSPN)aSPN)
      {
        case TJBusSPN.SPNTotalVehicleDistance:
          EsmInstrumentation.UpdateInOdometer(aValue);
          break;
        case TJBusSPN.SPNTotalEngineHours:
          EsmInstrumentation.UpdateInHours(aValue);
          break;
        case TJBusSPN.SPNWheelBasedVehicleSpeed:
          EsmInstrumentation.UpdateInRoadSpeed(aValue);
          break;
      }
    }
  }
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
