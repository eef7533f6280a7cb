using Android.Content;
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.DigiWVA;

/// <summary>
/// The messages of a Digi WVA as a subscription intent carries them: each message in a byte[] extra named
/// "message0", "message1", ... in order. Byte 0 of a message is its TDigiWVAPacketClass; numbers are
/// little-endian. A message shorter than its layout decodes to no packet.
/// </summary>
public static class TDigiWVAUtilities
{
    private const string TAG = nameof(TDigiWVAUtilities);
    public const string MessageExtra = "message";
    private const int SPNSubscriptionLength = 12;   // class, source, SPN (2), value (double)
    private const int DTCLength = 5;                // class, network, source, PGN (2), then the DTC data
    private const int ECUResponseLength = 12;       // class, network, channel, source, ticks when sent (8)
    private const int InterfaceStatsLength = 17;    // class, in/out packets of channel 0 and 1 (4 each)

    public static List<byte[]> GetMessages(Intent anIntent)
    {
        List<byte[]> aMessages = new List<byte[]>();
        byte[] aMessage;
        while ((aMessage = anIntent.GetByteArrayExtra(MessageExtra + aMessages.Count)) != null)
        {
            aMessages.Add(aMessage);
        }
        return aMessages;
    }

    /// <summary>
    /// The SPN filter request: TDigiWVAEncodedBytes.SPNFilters, then each SPN in 2 bytes.
    /// </summary>
    public static byte[] EncodeSPNFilters(ushort[] aPGNList)
    {
        byte[] aResult = new byte[1 + 2 * aPGNList.Length];
        aResult[0] = (byte)TDigiWVAEncodedBytes.SPNFilters;
        for (int i = 0; i < aPGNList.Length; i++)
        {
            BitConverter.GetBytes(aPGNList[i]).CopyTo(aResult, 1 + 2 * i);
        }
        return aResult;
    }

    public static TDigiWVABasePacket GetSPNSubscriptionPacket(byte[] aData)
    {
        if (aData.Length < SPNSubscriptionLength)
        {
            return null;
        }
        return new TDigiWVASPNSubscriptionPacket
        {
            Source = aData[1],
            SPN = BitConverter.ToUInt16(aData, 2),
            Value = new TFCVARIANT(BitConverter.ToDouble(aData, 4))
        };
    }

    public static TDigiWVABasePacket GetDTCAlertPacket(byte[] aData)
    {
        if (aData.Length < DTCLength)
        {
            return null;
        }
        return new TDigiWVADTCAlertPacket
        {
            Network = (TECUNetwork)aData[1],
            Source = aData[2],
            PGN = BitConverter.ToUInt16(aData, 3),
            Value = TFCByteArray.CopyBuffer(aData, DTCLength)
        };
    }

    public static TDigiWVABasePacket GetECUResponsePacket(byte[] aData)
    {
        if (aData.Length < ECUResponseLength)
        {
            return null;
        }
        return new TDigiWVAECUResponsePacket
        {
            Network = (TECUNetwork)aData[1],
            Channel = aData[2],
            Source = aData[3],
            TicksWhenSent = BitConverter.ToInt64(aData, 4)
        };
    }

    public static TDigiWVABasePacket GetActiveDTCResponsePacket(byte[] aData)
    {
        if (aData.Length < DTCLength)
        {
            return null;
        }
        return new TDigiWVAActiveDTCResponsePacket
        {
            Network = (TECUNetwork)aData[1],
            Source = aData[2],
            PGN = BitConverter.ToUInt16(aData, 3),
            Value = TFCByteArray.CopyBuffer(aData, DTCLength)
        };
    }

    public static TDigiWVABasePacket GetInterfaceStatsResponsePacket(byte[] aData)
    {
        if (aData.Length < InterfaceStatsLength)
        {
            return null;
        }
        return new TDigiWVAInterfaceStatsResponsePacket
        {
            InPackets0 = BitConverter.ToInt32(aData, 1),
            OutPackets0 = BitConverter.ToInt32(aData, 5),
            InPackets1 = BitConverter.ToInt32(aData, 9),
            OutPackets1 = BitConverter.ToInt32(aData, 13)
        };
    }
}
