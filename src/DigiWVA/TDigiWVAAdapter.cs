/*
 * Wraps DigiWVA messages as JBus responses and throttles SPN subscription updates. ProcessData
 * parses raw bytes through the packet factory. SPN subscription packets go to a per-SPN record
 * table, which drops those arriving outside a tolerance window around the expected interval, while
 * other packet classes pass straight through. Most request and configuration overrides return
 * empty byte arrays or fixed values.
 */
using System.Collections.Generic;
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.JBusAdapter;
using GalleDor.Exceptions;
using GalleDor.FCDateTime;
using GalleDor.Utilities;

namespace GalleDor.DigiWVA;

/// <summary>
/// Tracks the time of the last update for one SPN and accepts the next only if its gap falls in
/// [interval - 50, interval + 100], with the lower bound raised to at least 20.
/// </summary>
public class TDigiWVASPNUpdateRecord
{
    private const string TAG = nameof(TDigiWVASPNUpdateRecord);
    private const long LowerBarrier = 20;
    private const long LowerTolerance = 50;
    private const long UpperTolerance = 100;
    private readonly int fSPN;
    private long fLastUpdate;
    private readonly long fLowerLimit;
    private readonly long fUpperLimit;

    public TDigiWVASPNUpdateRecord(int aSPN, long anUpdateInterval)
    {
        fSPN = aSPN;
        // The first gap is measured from when the record was created, using TFCDateTime.Ticks.
        fLastUpdate = TFCDateTime.Ticks;
        fLowerLimit = anUpdateInterval - LowerTolerance;
        if (fLowerLimit < LowerBarrier)
            fLowerLimit = LowerBarrier;
        // With the 250 interval used by TDigiWVASPNUpdateRecords the window is 200 to 350; an
        // interval below -80 makes the upper limit fall back to 100.
        fUpperLimit = anUpdateInterval + UpperTolerance;
        if (fUpperLimit < LowerBarrier)
            fUpperLimit = UpperTolerance;
    }

    public bool BlockUpdate(long anUpdateTime)
    {
        long TimeDiff = anUpdateTime - fLastUpdate;
        // The last time is advanced even for blocked updates, so each gap is measured from the
        // previous arrival. Example with 250: gaps of 180 and 400 are blocked, and 300 passes.
        fLastUpdate = anUpdateTime;
        return (TimeDiff < fLowerLimit) || (TimeDiff > fUpperLimit);
    }
}


public class TDigiWVASPNUpdateRecords
{
    private const string TAG = nameof(TDigiWVASPNUpdateRecords);
    private const long UpdateInterval = 250;
    private readonly SortedList<int, TDigiWVASPNUpdateRecord> fSPNs = new SortedList<int, TDigiWVASPNUpdateRecord>();

    public bool BlockUpdate(int aSPN, long anUpdateTime)
    {
        if (fSPNs.TryGetValue(aSPN, out TDigiWVASPNUpdateRecord lRecord))
        {
            return lRecord.BlockUpdate(anUpdateTime);
        }
        else
        {
            // The first packet seen for an SPN only creates its record and is always blocked.
            fSPNs.Add(aSPN, new TDigiWVASPNUpdateRecord(aSPN, UpdateInterval));
            return true;
        }
    }
}


public class TDigiWVAAdapter(TRequestMessageState aRequestMessageState) : TJBusAdapter(aRequestMessageState)
{
    private const string TAG = nameof(TDigiWVAAdapter);
    private readonly TDigiWVASPNUpdateRecords fSPNUpdateRecords = new TDigiWVASPNUpdateRecords();

    public override TJBusResponse ProcessData(TFCByteArray Data, bool processNow)
    {
        if(Data == null)
        {
            return null;
        }
        TDigiWVABasePacket lPacket = TDigiWVAPacketFactory.Create(Data.GetData());
        if(lPacket == null)
        {
            return null;
        }
        if(lPacket.PacketClass == TDigiWVAPacketClass.SPNSubscription)
        {
            TDigiWVASPNSubscriptionPacket lSubscription = (TDigiWVASPNSubscriptionPacket)lPacket;
            int aSPN = lSubscription.SPN;
            long anUpdateTime = lSubscription.Value.LastUpdatedTicks;
            // A blocked update returns null, the same result as unparseable input.
            if (fSPNUpdateRecords.BlockUpdate(aSPN, anUpdateTime))
                return null;
        }
        return new TJBusResponse
        {
            ResponseClass = TJBusResponse.TClass.DigiWVA,
            ResponseType = TJBusResponse.TType.DigiWVA,
            ResponseData =
            {
                DigiWVAPacket = lPacket
            }
        };
    }

    public override TFCByteArray RequestData(ushort aPGN)
    {
        return new TFCByteArray();
    }

    protected override TFCByteArray DNCDRequestDataJ1708(ushort aPGN)
    {
        return new TFCByteArray();
    }

    protected override TFCByteArray DNCDRequestDataJ1939(ushort aPGN)
    {
        return new TFCByteArray();
    }

    public override TFCByteArray Initialize(bool aSilent, TCANBaudRate aCANBaudRate)
    {
        return new TFCByteArray();
    }

    public override TFCByteArray EstablishFilters(bool anEngineOnly, ushort[] aPGNList)
    {
        // Only this override produces content, encoding the PGN list as SPN filters.
        return new TFCByteArray(TDigiWVAUtilities.EncodeSPNFilters(aPGNList));
    }

    public override TFCByteArray BypassFilters()
    {
        return new TFCByteArray();
    }

    protected override string GetVendorInformation()
    {
        return "Unknown";
    }

    public override bool IsJ1708(byte[] data)
    {
        return false;
    }

    public override bool IsJ1939(byte[] data)
    {
        return false;
    }

    public override bool IsDiagnostic(byte[] data)
    {
        return false;
    }

    public override TCANDetectionStatus DetermineCANDetectionStatus(TCANBaudRate aBaudrate)
    {
        return TCANDetectionStatus.Unknown;
    }

    public override void AutoDetect(bool anActive, TCANBaudRate aBaudrate)
    {}
}
