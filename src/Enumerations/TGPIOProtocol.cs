/*
 * GPIO protocol choices: None 0, Internal 1, Unknown 0xFF (255).
 */
namespace GalleDor.Enumerations
{
    public enum TGPIOProtocol
    {
        None = 0,
        Internal = 1,
        Unknown = 0xFF
    }
}
