/*
 * Names network and source kinds; Unknown is 0, and the rest count up to 8.
 */
namespace GalleDor.Enumerations
{
    public enum TJBusNetworkType
    {
        Unknown = 0,
        J1708,
        J1939,
        JDual,
        GPS,
        JSpecified,
        McNeilus,
        DigiWVA,
        GalroNia
    }
}
