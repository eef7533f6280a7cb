/*
 * CAN transceiver state: Active is 0, the default, and Silent is 1.
 */
namespace GalleDor.Enumerations
{
    public enum TCANTransceiverState
    {
        Active = 0,
        Silent = 1
    }
}
