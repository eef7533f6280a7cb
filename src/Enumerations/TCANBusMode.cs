/*
 * CAN bus modes, explicitly numbered from Unknown 0 through Initialize 5.
 */
namespace GalleDor.Enumerations
{
    public enum TCANBusMode
    {
        Unknown=0,
        Normal=1,
        Silent=2,
        Loopback=3,
        HotTest=4,
        Initialize=5
    }
}
