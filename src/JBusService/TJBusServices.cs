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
using GalleDor.Networks.J1939;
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
  /// to the diagnostics list, and a change of a source's codes to the diagnostic callback. The packets of a
  /// CAN adapter go through the network's packet into messages: J1939 messages are decoded into SPN values, DM1
  /// gives the diagnostic codes; no J1708 parameter is decoded. The filters ask for the SPNs that the
  /// active SPNs callback returns.
  /// </summary>
  public class TJBusService
  {
    public delegate void TSPNValueCallback(ushort aSPN, TFCVARIANT aValue);
    public delegate ushort[] TActiveSPNsCallback();
    public delegate void TDiagnosticCallback(string aName, IList<TJBusDiagnostic> aDiagnostics);
    public delegate void TNetworkCallback(TJBusNetworkType aNetwork);

    private const string TAG = "TJBusService";
    private readonly TJBusAdapterType fAdapterType;
    private readonly TJBusNetworkType fNetworkType;
    private readonly TJBusDataSourceType fDSType;
    private readonly string fDSName;
    private readonly TSPNValueCallback fSPNValueCallback;
    private readonly TActiveSPNsCallback fActiveSPNsCallback;
    private readonly TDiagnosticCallback fDiagnosticCallback;
    private readonly TNetworkCallback fNetworkCallback;
    /// <summary>
    /// Guarded by locking on the list itself, not on fLock.
    /// </summary>
    private readonly TDiagnosticList fDiagnostics = new TDiagnosticList();
    private readonly TJPacket fPacket;
    private readonly TJ1939Decoder fDecoder = new TJ1939Decoder();
    /// <summary>
    /// Guards fStopped, fBaudRateDetected and the replacing of fDataSource, so Stop and a baud rate
    /// restart cannot interleave.
    /// </summary>
    private readonly object fLock = new object();
    private TJBusAdapter fAdapter;
    private TJBusDataSource fDataSource;
    /// <summary>
    /// Set by Stop and never cleared; StartDataSource and DetectCANBaudRate do nothing once it is
    /// set.
    /// </summary>
    private bool fStopped;
    /// <summary>
    /// Set on the first CAN error, so baud rate detection runs at most once for each service.
    /// </summary>
    private bool fBaudRateDetected;
    /// <summary>
    /// Set once the network callback has been told JDual, and never cleared.
    /// </summary>
    private bool fNetworkFound;

    public TJBusService(TJBusAdapterType anAdapterType, TJBusNetworkType aNetworkType, TJBusDataSourceType aDSType, string aDSName,
      TSPNValueCallback aSPNValueCallback, TActiveSPNsCallback anActiveSPNsCallback, TDiagnosticCallback aDiagnosticCallback,
      TNetworkCallback aNetworkCallback)
    {
      fAdapterType = anAdapterType;
      fNetworkType = aNetworkType;
      fDSType = aDSType;
      fDSName = aDSName;
      fSPNValueCallback = aSPNValueCallback;
      fActiveSPNsCallback = anActiveSPNsCallback;
      fDiagnosticCallback = aDiagnosticCallback;
      fNetworkCallback = aNetworkCallback;
      // Made once, so a restarted data source keeps the same packet and its statistics.
      fPacket = TJPacketFactory.Create(anAdapterType, aNetworkType, false);
    }

    public TJBusDataSource DataSource => fDataSource;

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
      // Starts at BRDefault; a later CAN error may restart the data source at a detected rate.
      StartDataSource(TCANBaudRate.BRDefault);
      return true;
    }

    private void StartDataSource(TCANBaudRate aBaudRate)
    {
      lock (fLock)
      {
        // A detection result can arrive after Stop; no new data source is started then.
        if (fStopped)
        {
          return;
        }
        // A new data source on every start; the previous one has already been stopped and
        // disposed.
        fDataSource = TJBusDataSourceFactory.Create(fAdapterType, fDSType, fDSName, TCANTransceiverState.Silent, aBaudRate);
        fDataSource.Start(DSCallback);
        // Initialize is written at once, with the silent state and baud rate that the new data
        // source reports.
        fDataSource.WriteImmediate(fAdapter.Initialize(fDataSource.CANSilent, fDataSource.CANBaudRate).GetData());
      }
      // Runs outside fLock and after Initialize, so the filters follow the initialize command on
      // every start, restarts included. It is skipped when the source was stopped.
      ReestablishFilters();
    }

    public void Stop()
    {
      // Start must have created the data source first; fDataSource is null until then.
      lock (fLock)
      {
        fStopped = true;
        fDataSource.Stop();
        fDataSource.Dispose();
      }
      TDebugUtilities.LogRecord(TAG, "Stopped " + fPacket.Statistics);
    }

    public bool RequestPGN(bool anIsJ1939, ushort aPGN)
    {
      // Uses Write, not WriteImmediate; the caller picks the network, which is not taken from
      // aPGN.
      return fDataSource.Write(fAdapter.RequestData(anIsJ1939, aPGN).GetData());
    }

    /// <summary>
    /// Establishes the filters of the active SPNs, or bypasses the filters.
    /// </summary>
    public void HWMessageFilter(bool anEstablish, bool anEngineOnly)
    {
      // The active SPNs callback is only called when establishing; bypassing needs no list.
      byte[] lCommand = (anEstablish ? fAdapter.EstablishFilters(anEngineOnly, fActiveSPNsCallback()) : fAdapter.BypassFilters()).GetData();
      TDebugUtilities.LogRecord(TAG, (anEstablish ? "Establish" : "Bypass") + " filters " + TDebugUtilities.BytesToString(lCommand));
      fDataSource.Write(lCommand);
    }

    public void ReestablishFilters()
    {
      // Always establishes the filters, with anEngineOnly false.
      HWMessageFilter(true, false);
    }

    /// <summary>
    /// Drains every response: the first call passes the bytes, and later calls pass null to take
    /// the responses still pending.
    /// </summary>
    private void DSCallback(byte[] aBytes, bool aProcessNow)
    {
      TJBusResponse lResponse = fAdapter.ProcessData(new TFCByteArray(aBytes), aProcessNow);
      while (lResponse != null)
      {
        if (lResponse.ResponseClass == TJBusResponse.TClass.DigiWVA)
        {
          ProcessDigiWVAPacket(lResponse.ResponseData.DigiWVAPacket);
        }
        else if (lResponse.ResponseClass == TJBusResponse.TClass.Direct)
        {
          // CAN errors carry no packet; they trigger baud rate detection instead.
          if (lResponse.ResponseType != TJBusResponse.TType.CANError)
          {
            ProcessPacket(lResponse.ResponseType, lResponse.ResponseData.Packet);
          }
          else if (DetectCANBaudRate())
          {
            // Stops draining, because the data source that delivered these bytes has been stopped.
            return;
          }
        }
        lResponse = fAdapter.ProcessData(null, aProcessNow);
      }
    }

    private void ProcessPacket(TJBusResponse.TType aType, TJBusResponse.TData.TPacket aPacket)
    {
      // Runs before the messages are processed, so the network callback can fire even when no
      // message comes out.
      FindNetwork(aType);
      foreach (TJBusMessage lMessage in fPacket.Process(aType, aPacket))
      {
        // Only J1939 messages are decoded; the others still count in the packet statistics sent
        // below.
        if (lMessage.Network != TECUNetwork.J1939)
        {
          continue;
        }
        // DM1 carries diagnostic codes, not SPN values, so it goes to UpdateCodes instead of the
        // decoder.
        if (lMessage.PGN == (ushort)TJBusPGN.PGNDM1)
        {
          UpdateCodes(lMessage);
          continue;
        }
        foreach (TFCValue lValue in fDecoder.Decode(lMessage))
        {
          // Instrumentation sees each value before the callback does.
          InstrumentIn(lValue.SPN, lValue);
          fSPNValueCallback(lValue.SPN, lValue);
        }
      }
      // Every packet, decoded or not, reports its network's running count: the J1939 count for
      // J1939 packets, and the J1708 count for any other type.
      if (aType == TJBusResponse.TType.J1939)
      {
        fSPNValueCallback((ushort)TJBusSPN.SPNFCVehicleCANDataBusPacketCount, new TFCVARIANT(fPacket.J1939Statistics.Packets));
      }
      else
      {
        fSPNValueCallback((ushort)TJBusSPN.SPNFCVehicle1708DataBusPacketCount, new TFCVARIANT(fPacket.J1708Statistics.Packets));
      }
    }

    /// <summary>
    /// A packet of a network that the configured network does not take: the bus carries both networks, and the
    /// network callback is told so, once.
    /// </summary>
    private void FindNetwork(TJBusResponse.TType aType)
    {
      // GalroNia takes only J1939; JDual and JSpecified take both. For example, with J1708
      // configured, the first J1939 packet reports JDual, and later packets of either type report
      // nothing.
      bool lTaken = aType == TJBusResponse.TType.J1939
        ? fNetworkType is TJBusNetworkType.J1939 or TJBusNetworkType.JDual or TJBusNetworkType.JSpecified or TJBusNetworkType.GalroNia
        : fNetworkType is TJBusNetworkType.J1708 or TJBusNetworkType.JDual or TJBusNetworkType.JSpecified;
      if (lTaken || fNetworkFound)
      {
        return;
      }
      fNetworkFound = true;
      TDebugUtilities.LogRecord(TAG, aType + " packets on network " + fNetworkType);
      // Always reports JDual, whatever type was found.
      fNetworkCallback(TJBusNetworkType.JDual);
    }

    /// <summary>
    /// CAN frames the adapter cannot receive: the bus runs at another baud rate. The first time, the data source
    /// stops and TCANAutoDetect takes the adapter to find the bus's baud rate; then a data source starts at it (at
    /// the former one when none is found). True when the data source has stopped.
    /// </summary>
    private bool DetectCANBaudRate()
    {
      lock (fLock)
      {
        // Detection runs once and never after Stop; later CAN errors are ignored and draining goes
        // on.
        if (fBaudRateDetected || fStopped)
        {
          return false;
        }
        fBaudRateDetected = true;
        TDebugUtilities.LogRecord(TAG, "CAN frames not received at " + fDataSource.CANBaudRate + ": detecting the baud rate");
        // Stopped and disposed first, so the adapter is free for TCANAutoDetect.
        fDataSource.Stop();
        fDataSource.Dispose();
      }
      // Runs outside fLock, so Stop is not held up while detection runs.
      if (!new TCANAutoDetect(fAdapterType, fDSName, CANBaudRateDetected).Run(false))
      {
        // A failed Run still restarts a data source, at the former baud rate.
        CANBaudRateDetected(TCANBaudRate.BRNone);
      }
      return true;
    }

    private void CANBaudRateDetected(TCANBaudRate aBaudRate)
    {
      // fDataSource is still the stopped source here, so its CANBaudRate is the former rate. For
      // example, a source at BRDefault that finds no rate restarts at BRDefault.
      StartDataSource(aBaudRate == TCANBaudRate.BRNone ? fDataSource.CANBaudRate : aBaudRate);
    }

    /// <summary>
    /// Packet classes other than these three are ignored.
    /// </summary>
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
      // Wraps the DigiWVA codes in a message stamped now, so both adapter kinds share one
      // diagnostics path. The ushort casts keep the low 16 bits of the source and PGN.
      TJBusMessage lMessage = new TJBusMessage(aNetwork) { TimeStamp = TFCDateTime.Ticks, PGN = (ushort)aPGN, Source = (ushort)aSource };
      lMessage.Data.SetData(aCodes);
      UpdateCodes(lMessage);
    }

    /// <summary>
    /// The message's codes go to its source's record; when they change, the source's lamps and trouble codes go to
    /// the diagnostic callback, named after the source.
    /// </summary>
    private void UpdateCodes(TJBusMessage aMessage)
    {
      TDiagnosticRecord lRecord;
      // The record is copied under the lock, so decoding and the callback run outside it on a
      // snapshot.
      lock (fDiagnostics)
      {
        // When the codes are unchanged, nothing is called back.
        if (!fDiagnostics.UpdateCodes(aMessage))
        {
          return;
        }
        lRecord = fDiagnostics.Get(aMessage.Network, aMessage.Source).Copy();
      }
      TJBusDiagnostic lDiagnostic = TJ1939Packet.StaticDecodeDiagnostic(lRecord, false);
      // A record that decodes to nothing is not reported.
      if (lDiagnostic != null)
      {
        // One diagnostic per call, for the message's source only.
        fDiagnosticCallback(TJBusUtilities.SourceName(lDiagnostic.Network, lDiagnostic.Source), new List<TJBusDiagnostic> { lDiagnostic });
      }
    }

    private static void InstrumentIn(int aSPN, TFCVARIANT aValue)
    {
      // Only odometer, engine hours and road speed go to instrumentation; other SPNs are skipped
      // here.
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

  /// <summary>
  /// These take the top three ushort values.
  /// </summary>
  internal enum TJBusSpecialSources : ushort
  {
    AllSources = 0xFFFD,      // Tells J-Bus to send all source messages
    NoSource = 0xFFFE,        // Refresh being used, but no source messages requested
    UnknownSource = 0xFFFF    // Use unknown sources to the Service
  }
}
