/*
 * Base DigiWVA packet carrying a fixed class tag that callers check before casting to a subtype.
 */
namespace GalleDor.DigiWVA;

public class TDigiWVABasePacket
{
    private readonly TDigiWVAPacketClass fPacketClass;

    public TDigiWVAPacketClass PacketClass => fPacketClass;

    public TDigiWVABasePacket(TDigiWVAPacketClass aPacketClass)
    {
        fPacketClass = aPacketClass;
    }
}
