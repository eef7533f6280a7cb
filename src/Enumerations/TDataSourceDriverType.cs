/*
 * Data source driver kinds, kept within 1 to 15, which is four bits.
 */
namespace GalleDor.Enumerations
{
    public enum TDataSourceDriverType
    {
        Default = 1,
        QBridge = 2,
        VCIL = 3,
        DigiWVA = 4,

        Other = 14,
        Unknown = 15
    }
}
