/*
 * Handles an A/B sensor whose pins read active-low: all decoding is inherited from
 * TDrumRotationABSensor, and each pin reading is flipped before use.
 */
using GalleDor.GPIO;

namespace GalleDor.DrumRotation.AutomotiveInputs
{
    public abstract class TDrumRotationABInvertedSensor : TDrumRotationABSensor 
    {
        protected TDrumRotationABInvertedSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange, TGPIO_IO aSensorA, TGPIO_IO aSensorB)
            : base(anInitialRotationCount, aDrumRotationOnChange, TDrumRotationSensorType.ABInvertedSensor, aSensorA, aSensorB)
        {
        }

        /// <summary>
        /// The base InputsChanged calls this for both pins, so the inversion also applies to the
        /// wait for A to read high.
        /// </summary>
        protected override bool GetInputState(TGPIOStates aValue, int aPosition)
        {
            return !InputState(aValue, aPosition); // 0 is ON, 1 is OFF, so need to invert state.
        }
     }
}
