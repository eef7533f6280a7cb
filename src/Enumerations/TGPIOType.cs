/*
 * GPIO types: None 0, Internal 1, Unknown 0xFF (255).
 */
namespace GalleDor.Enumerations
{
    public enum TGPIOType
    {
        None = 0,
        Internal = 1,
        Unknown = 0xFF
    }
}
