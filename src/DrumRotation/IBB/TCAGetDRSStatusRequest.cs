/*
 * Request packet with no body that asks for DRS status.
 */
namespace GalleDor.DrumRotation.IBB
{
    public class TCAGetDRSStatusRequest: TIBBBasePacket
    {
        private const TIBBCommandType CommandType = TIBBCommandType.GetDRSStatus;

        public TCAGetDRSStatusRequest() : base(TIBBCommandType.GetDRSStatus, null, TIBBPacketType.Request)
        {}

    }
}
