/*
 * Declares a callback that receives an IBB access response as a string.
 */
namespace GalleDor.DrumRotation.IBB
{
    public delegate void TFCIBBAccessCallback(string aResponse);
}
