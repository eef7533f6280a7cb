/*
 * GPS types: None is 0, Internal is 1 and External is 2.
 */
namespace GalleDor.Enumerations
{
    public enum TGPSType
    {
        None = 0,
        Internal,
        External
    }
}
