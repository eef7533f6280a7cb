/*
 * Declares a callback that receives a single integer sensor value.
 */
namespace GalleDor.Automotive.FCSensor
{
    public delegate void TFCAutomotiveSensorCallback(int aValue);
}
