/*
 * Data source access methods, also kept within 1 to 15.
 */
namespace GalleDor.Enumerations
{
    public enum TDataSourceMethodType
    {
        Direct = 1,
        Ethernet = 2,
        Shared = 3,

        Other = 14,

        Unknown = 15
    }
}
