/*
 * Decodes a drum sensor that has a pulse pin and a direction level pin. The constructor finds both
 * pin positions and sets how much of a revolution each pulse represents from the magnet count.
 * InputsChanged ignores events until the pulse pin reads active. After that, each rising pulse
 * edge updates speed and count and re-reads direction. A change in the direction level, or a
 * Stopped direction, also re-reads direction and notifies.
 */
using GalleDor.FCDateTime;
using GalleDor.GPIO;

namespace GalleDor.DrumRotation.AutomotiveInputs
{
    public abstract class TDrumRotationDirectionPulseSensor : TAutomotiveInputDrumRotationSensor 
    {
        private const int MinimumMagnetCount = 1;
        private const int MaximumMagnetCount = 5;

        private readonly int fSensorDirectionValueIndex;
        private readonly int fSensorPulseValueIndex;

        private bool fSensorPulseState;
        private long fSensorPulseWhen;
        private int fSensorPulseCycleTime;

        private bool fSensorDirectionState;

        /// <summary>
        /// This stays 1 when the constructor receives a magnet count outside 1 to 5.
        /// </summary>
        private readonly int fMagnetCount = MinimumMagnetCount;
        private readonly double fRevolutionPerMagnet = 1;

        protected TDrumRotationDirectionPulseSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange, int aMagnetCount,
                                                    TDrumRotationSensorType aSensorType, TGPIO_IO aSensorDirection, TGPIO_IO aSensorPulse) 
            : base(anInitialRotationCount, aDrumRotationOnChange, aSensorType, aSensorDirection | aSensorPulse)
        {
            fSensorDirectionValueIndex = fAutomotiveInputs.GPIOInformationList.ValueIndex(aSensorDirection);
            fSensorPulseValueIndex = fAutomotiveInputs.GPIOInformationList.ValueIndex(aSensorPulse);
           
            // Out-of-range counts such as 0 or 6 keep the default of 1. A count of 4 gives 0.25
            // revolutions per pulse.
            if (aMagnetCount >= MinimumMagnetCount && aMagnetCount <= MaximumMagnetCount)
            {
                fMagnetCount = aMagnetCount;
            }
            fRevolutionPerMagnet = 1.0 / fMagnetCount;
        }

        protected override void InputsChanged(TGPIOStates aValue)
        {
            bool lSensorPulseInput = InputState(aValue, fSensorPulseValueIndex);
            bool lSensorDirectionInput = InputState(aValue, fSensorDirectionValueIndex);
            long lNow = TFCDateTime.Ticks; // these all execute faster than 1ms so no fractional ticks.

            // Need to begin at an initial state of Pulse HIGH.  Otherwise always AFTER when we change to Pulse Low. [Like there is a pull up, apparently no longer.]
            if (fSensorUninitialized)
            {
                if (lSensorPulseInput)
                {
                    fSensorPulseWhen = lNow;
                    fSensorPulseState = true;
                    fSensorUninitialized = false;

                    // Direction is taken from the level pin as soon as tracking begins, before any
                    // speed is known.
                    SetRotationDirection(lSensorDirectionInput);
                }

                return;
            }

            bool lNotify = false;

            if (lSensorPulseInput && !fSensorPulseState)
            {
                // The pulse spacing is cast to int and then scaled to a whole revolution. For
                // example, 150 ticks with 4 magnets gives 600, so the speed is TicksPerMinute /
                // 600.
                fSensorPulseCycleTime = (int)(lNow - fSensorPulseWhen) * fMagnetCount;

                // Zero spacing, meaning two edges in the same tick, is skipped to avoid dividing
                // by zero, and the count is left unchanged.
                if (fSensorPulseCycleTime != 0)
                {
                    fRotationSpeed = TicksPerMinute / fSensorPulseCycleTime;
                    fRotationCount += fRevolutionPerMagnet;
                     SetRotationDirection(lSensorDirectionInput);
                    lNotify = true;
                }
                fSensorPulseWhen = lNow;
            }
            fSensorPulseState = lSensorPulseInput;

            // Whenever the direction reads Stopped, for example after the base timer's dead-time
            // stop, the next input event restores it from the level pin and notifies even without
            // a pulse edge.
            if ((fRotationDirection == TDrumRotationDirection.Stopped) // This should only run once at the initial condition only.
                        || lSensorDirectionInput != fSensorDirectionState)
            {
                SetRotationDirection(lSensorDirectionInput);
                lNotify = true;
            }
            fSensorDirectionState = lSensorDirectionInput;

            if (lNotify)
            {
                Notify(lNow);
            }
        }

        /// <summary>
        /// A high direction pin means Clockwise, and a low one means CounterClockwise.
        /// </summary>
        private void SetRotationDirection(bool aSensorDirectionState)
        {
            fRotationDirection = aSensorDirectionState ? TDrumRotationDirection.Clockwise
                                                       : TDrumRotationDirection.CounterClockwise;
        }
    }
}
