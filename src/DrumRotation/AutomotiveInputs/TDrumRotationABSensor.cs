/*
 * Decodes a two-pin drum sensor. Rising edges of A count revolutions and time the speed, while the
 * delay from A's last rising edge to B's rising edge decides the direction. The constructor finds
 * the positions of A and B in the input state vector. InputsChanged ignores events until A reads
 * active, then compares each pin with its previous state to find rising edges and notifies at most
 * once per call. GetInputState lets subclasses change how a pin reading is interpreted.
 */
using GalleDor.FCDateTime;
using GalleDor.GPIO;

namespace GalleDor.DrumRotation.AutomotiveInputs
{
    public abstract class TDrumRotationABSensor : TAutomotiveInputDrumRotationSensor 
    {
        protected TDrumRotationABSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange, TGPIO_IO aSensorA, TGPIO_IO aSensorB) 
            : this(anInitialRotationCount, aDrumRotationOnChange, TDrumRotationSensorType.ABSensor, aSensorA, aSensorB)
        {
        }

        protected TDrumRotationABSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange,
                                        TDrumRotationSensorType aSensorType, TGPIO_IO aSensorA, TGPIO_IO aSensorB) 
            : base(anInitialRotationCount, aDrumRotationOnChange, aSensorType, aSensorA | aSensorB)
        {
            // Both pins are passed to the base combined, so their positions in each state vector
            // are looked up here once.
            fSensorAValueIndex = fAutomotiveInputs.GPIOInformationList.ValueIndex(aSensorA);
            fSensorBValueIndex = fAutomotiveInputs.GPIOInformationList.ValueIndex(aSensorB);
        }

        private readonly int fSensorAValueIndex;
        private readonly int fSensorBValueIndex;

        private bool fSensorAState;
        private long fSensorAWhen;
        private int fSensorACycleTime;

        private bool fSensorBState;
        private long fSensorBWhen;
        private int fSensorABCycleTime;

        protected override void InputsChanged(TGPIOStates aValue)
        {
            bool lSensorAInput = GetInputState(aValue, fSensorAValueIndex);
            bool lSensorBInput = GetInputState(aValue, fSensorBValueIndex);
            long lNow = TFCDateTime.Ticks; // these all execute faster than 1ms so no fractional ticks.

            // Need to begin at an initial state of A HIGH.  Otherwise always AFTER when we change to A Low. [pull up]
            if (fSensorUninitialized)
            {
                if (lSensorAInput)
                {
                    fSensorAWhen = lNow;
                    fSensorAState = true;
                    fSensorUninitialized = false;
                }

                return;
            }

            bool lNotify = false;

            if (lSensorAInput && !fSensorAState)
            {
                // A full A cycle is measured from rising edge to rising edge. For example, edges
                // at ticks 1000 and 1600 give 600, so the speed is TicksPerMinute / 600.
                fSensorACycleTime = (int)(lNow - fSensorAWhen);

                // A zero cycle, meaning two edges in the same tick, is skipped to avoid dividing
                // by zero, but the timestamp still moves forward.
                if (fSensorACycleTime != 0)
                {
                    fRotationSpeed = TicksPerMinute / fSensorACycleTime;
                    fRotationCount++;
                    lNotify = true;
                }
                fSensorAWhen = lNow;
            }
            fSensorAState = lSensorAInput;

            if (lSensorBInput && !fSensorBState)
            {
                // This is measured from A's most recent rising edge, which may have been set
                // earlier in this same call.
                fSensorABCycleTime = (int)(lNow - fSensorAWhen);

                // The A cycle is zero until a first full A cycle is seen, so no direction is
                // decided before then.
                if (fSensorACycleTime != 0)
                {
                    // B rising within half an A cycle means Clockwise. With a 600-tick cycle, B at
                    // 200 ticks gives 400 < 600, which is Clockwise, while B at 400 ticks gives
                    // 800, which is CounterClockwise.
                    fRotationDirection = (fSensorABCycleTime << 1) < fSensorACycleTime ? TDrumRotationDirection.Clockwise : TDrumRotationDirection.CounterClockwise;
                    lNotify = true;
                }
                fSensorBWhen = lNow;
            }
            fSensorBState = lSensorBInput;

            // A single Notify covers a speed change and a direction change found in the same call.
            if (lNotify)
            {
                Notify(lNow);
            }
        }

        protected virtual bool GetInputState(TGPIOStates aValue, int aPosition)
        {
             return InputState(aValue, aPosition);
        }
    }
}
