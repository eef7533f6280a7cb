/*
 * Picks the drum rotation sensor implementation for the current platform.
 */
using GalleDor.Enumerations;
using GalleDor.GenericAndroid;
using GalleDor.OS;

namespace GalleDor.DrumRotation
{
    public static class TDrumRotationSensorFactory
    {
        public static TDrumRotationSensor Create(TDrumRotationSensorType aSensorType, double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange)
        {
            var lPlatform = OSUtilities.Platform;

            switch (lPlatform)
            {
                case TPlatformType.SMT377V_Android:
                case TPlatformType.Generic_Android:
                   // Both Android platform types share the generic Android factory.
                   return TGenericAndroidDrumRotationSensorFactory.Create(aSensorType, anInitialRotationCount, aDrumRotationOnChange);
                default:
                    // Every other platform gets the default sensor, which ignores the requested
                    // type, initial count and change callback.
                    return new TDrumRotationDefaultSensor();
            }
        }
    }
}
