/*
 * CAN baud rates numbered 0 to 4, plus None 98 and Detect 99.
 */
namespace GalleDor.Enumerations
{
    public enum TCANBaudRate
    {
        BRDefault = 0,
        BR125,
        BR250,
        BR500,
        BR1000,
        BRNone = 98,
        BRDetect =99
    }
}
