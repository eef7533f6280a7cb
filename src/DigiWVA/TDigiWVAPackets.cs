/*
 * Turns raw DigiWVA message bytes into typed packet objects. The first byte selects the packet
 * class, and the matching TDigiWVAUtilities parser builds the object. The packet classes are plain
 * field holders whose constructors fix the class tag.
 */
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.DigiWVA;

public static class TDigiWVAPacketFactory
{
    public static TDigiWVABasePacket Create(byte[] aData)
    {
        // Null or empty input, and a first byte matching none of the five handled classes, yield
        // null, which TDigiWVAAdapter.ProcessData turns into a null response.
        if ((aData != null) && (aData.Length != 0))
        {
            // The byte is cast directly to the enum, so its numeric value must equal the enum
            // member's value.
            switch ((TDigiWVAPacketClass)aData[0])
            {
                case TDigiWVAPacketClass.SPNSubscription:
                    return TDigiWVAUtilities.GetSPNSubscriptionPacket(aData);
                case TDigiWVAPacketClass.DTCAlert:
                    return TDigiWVAUtilities.GetDTCAlertPacket(aData);
                case TDigiWVAPacketClass.ECUResponse:
                    return TDigiWVAUtilities.GetECUResponsePacket(aData);
                case TDigiWVAPacketClass.ActiveDTCResponse:
                    return TDigiWVAUtilities.GetActiveDTCResponsePacket(aData);
                case TDigiWVAPacketClass.InterfaceStatsResponse:
                    return TDigiWVAUtilities.GetInterfaceStatsResponsePacket(aData);
                default:
                    break;
            }
        }
        return null;
    }
}

public class TDigiWVASPNSubscriptionPacket: TDigiWVABasePacket
{
    public int Source;
    public int SPN;
    /// <summary>
    /// For SPN subscriptions, Value.LastUpdatedTicks is the time the adapter's per-SPN throttle
    /// compares against.
    /// </summary>
    public TFCVARIANT Value;

    /// <summary>
    /// Each subtype's parameterless constructor passes its own class tag, so PacketClass matches
    /// the runtime type.
    /// </summary>
    public TDigiWVASPNSubscriptionPacket(): base(TDigiWVAPacketClass.SPNSubscription)
    { }
}

public class TDigiWVADTCAlertPacket : TDigiWVABasePacket
{
    public TECUNetwork Network;
    public int Source;
    public int PGN;
    public byte[] Value;

    public TDigiWVADTCAlertPacket(): base(TDigiWVAPacketClass.DTCAlert)
    { }
}

public class TDigiWVAECUResponsePacket : TDigiWVABasePacket
{
    public TECUNetwork Network;
    public int Channel;
    public int Source;
    public long TicksWhenSent;

    public TDigiWVAECUResponsePacket() : base(TDigiWVAPacketClass.ECUResponse)
    { }
}

public class TDigiWVAActiveDTCResponsePacket : TDigiWVABasePacket
{
    public TECUNetwork Network;
    public int Source;
    public int PGN;
    public byte[] Value;

    public TDigiWVAActiveDTCResponsePacket() : base(TDigiWVAPacketClass.ActiveDTCResponse)
    { }
}

public class TDigiWVAInterfaceStatsResponsePacket: TDigiWVABasePacket
{
    public int InPackets0;
    public int OutPackets0;
    public int InPackets1;
    public int OutPackets1;

    public TDigiWVAInterfaceStatsResponsePacket(): base(TDigiWVAPacketClass.InterfaceStatsResponse)
    { }
}
