/*
 * Create is the single entry point: it picks a sensor object by the configured type and hands it
 * the caller's change callback. The three private subclasses only fix the two automotive input
 * pins passed to their base sensors. The IBB and IOBox sensors get neither pins nor the starting
 * rotation count.
 */
using GalleDor.DrumRotation;
using GalleDor.DrumRotation.AutomotiveInputs;
using GalleDor.DrumRotation.IBB;
using GalleDor.GPIO;

namespace GalleDor.GenericAndroid
{
    /// <summary>
    /// The drum rotation sensors of an Android device: on its automotive inputs (sensor A or the direction on IO_2,
    /// sensor B or the pulse on IO_3), or through the IBB probe manager (the IBB probe, the CA IOBox, or both).
    /// </summary>
    public static class TGenericAndroidDrumRotationSensorFactory
    {
        /// <summary>
        /// Changing these moves every automotive-input sensor type at once, since all three nested
        /// classes pass both pins to their bases.
        /// </summary>
        private const TGPIO_IO SensorA = TGPIO_IO.IO_2;
        private const TGPIO_IO SensorB = TGPIO_IO.IO_3;

        public static TDrumRotationSensor Create(TDrumRotationSensorType aSensorType, double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange)
        {
            switch (aSensorType)
            {
                case TDrumRotationSensorType.ABSensor:
                    return new TABSensor(anInitialRotationCount, aDrumRotationOnChange);
                case TDrumRotationSensorType.ABInvertedSensor:
                    return new TABInvertedSensor(anInitialRotationCount, aDrumRotationOnChange);
                case TDrumRotationSensorType.DirectionPulseSensor:
                case TDrumRotationSensorType.DirectionPulseSensor_1M:
                case TDrumRotationSensorType.DirectionPulseSensor_2M:
                case TDrumRotationSensorType.DirectionPulseSensor_3M:
                case TDrumRotationSensorType.DirectionPulseSensor_4M:
                case TDrumRotationSensorType.DirectionPulseSensor_5M:
                    // The magnet count is the type's distance from DirectionPulseSensor in the
                    // enum's values, so the plain type gives 0. The type itself is passed too, so
                    // the sensor knows which variant was chosen.
                    return new TDirectionPulseSensor(anInitialRotationCount, aDrumRotationOnChange, aSensorType - TDrumRotationSensorType.DirectionPulseSensor, aSensorType);
                case TDrumRotationSensorType.IBBProbe:
                    // This sensor gets only the callback, as do the two below; the caller's
                    // initial rotation count is not passed on.
                    return new TIBBDrumProbe(aDrumRotationOnChange);
                case TDrumRotationSensorType.CA_IOBOX:
                    return new TCAIOBoxDrumRotationSensor(aDrumRotationOnChange, aSensorType);
                case TDrumRotationSensorType.CA_IBBPROBE_IOBOX:
                    return new TCADualDrumRotationSensor(aDrumRotationOnChange, aSensorType);
                // Any type not listed here falls back to the default sensor, which is given
                // neither the count nor the callback.
                default:
                    return new TDrumRotationDefaultSensor();
            }
        }

        /// <summary>
        /// The class body is empty, so everything except the pin choice comes from the base class.
        /// </summary>
        private class TABSensor : TDrumRotationABSensor
        {
            public TABSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange)
                : base(anInitialRotationCount, aDrumRotationOnChange, SensorA, SensorB)
            {
            }
        }

        private class TABInvertedSensor : TDrumRotationABInvertedSensor
        {
            public TABInvertedSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange)
                : base(anInitialRotationCount, aDrumRotationOnChange, SensorA, SensorB)
            {
            }
        }

        private class TDirectionPulseSensor : TDrumRotationDirectionPulseSensor
        {
            /// <summary>
            /// The arguments keep the base constructor's order: count, callback, magnet count,
            /// type, then the two pins.
            /// </summary>
            public TDirectionPulseSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange, int aMagnetCount, TDrumRotationSensorType aSensorType)
                : base(anInitialRotationCount, aDrumRotationOnChange, aMagnetCount, aSensorType, SensorA, SensorB)
            {
            }
        }
    }
}
