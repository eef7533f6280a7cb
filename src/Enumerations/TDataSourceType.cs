/*
 * Each value is the driver type times 16 plus the method type: QBridge_Direct 33 = 2×16+1, and
 * Unknown 255 = 15×16+15.
 */
namespace GalleDor.Enumerations
{
    public enum TDataSourceType
    {
        QBridge_Direct = 33,
        QBridge_Ethernet = 34,
        QBridge_Shared = 35,
        VCIL_Direct = 0x31,
        DigiWVA_Direct = 0x41,

        Other = 238,
        Unknown = 255
    }
}
