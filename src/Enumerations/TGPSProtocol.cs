/*
 * GPS protocol choices: None 0, NEMA 1, Unknown 0xFF (255).
 */
namespace GalleDor.Enumerations
{
    public enum TGPSProtocol
    {
        None = 0,
        NEMA = 1,
        Unknown = 0xFF
    }
}
