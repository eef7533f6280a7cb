namespace GalleDor.DrumRotation.IBB
{
    public class TCAGetDRSStatusRequest: TIBBBasePacket
    {
        private const TIBBCommandType CommandType = TIBBCommandType.GetDRSStatus;

        public TCAGetDRSStatusRequest() : base(TIBBCommandType.GetDRSStatus, (string?)null, TIBBPacketType.Request)
        {}

    }
}
