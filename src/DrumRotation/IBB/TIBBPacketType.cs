/*
 * Marks an IBB packet as a request, an answer, or unknown (zero).
 */
namespace GalleDor.DrumRotation.IBB
{
    public enum TIBBPacketType
    {
        Unknown = 0,
        Request = 1,
        Answer = 2
    }
}
