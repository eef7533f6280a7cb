/*
 * Byte-backed ECU network choices; Other is 0, the default value.
 */
namespace GalleDor.Enumerations
{
    public enum TECUNetwork : byte
    {
        Other = 0,
        J1708 = 1,
        J1939 = 2,
        None = 3,
        DigiWVA=4
    }
}
