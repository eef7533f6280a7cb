/*
 * Abstract base for drum rotation sensors that read GPIO automotive inputs. The constructor
 * creates the input source with InputsChanged as its callback, seeds the rotation count, and
 * starts a 15-second periodic timer. Subclasses decode pin states in InputsChanged and call
 * Notify, which stamps the update time and pushes Values() to the change callback. The timer
 * forces a Stopped state with zero speed once a rotating drum has gone DeadTime without a Notify.
 * While the drum is stopped, the timer also sends one Notify if none has happened yet.
 */
using System.Threading;

using GalleDor.Automotive;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.GPIO;
using GalleDor.Utilities;

namespace GalleDor.DrumRotation.AutomotiveInputs
{
    public abstract class TAutomotiveInputDrumRotationSensor : TDrumRotationSensor
    {
        /// <summary>
        /// Subclasses divide this by a cycle time in the same ticks to get cycles per minute. For
        /// example, if it is 60000, a 600-tick cycle gives 100.
        /// </summary>
        public static readonly double TicksPerMinute = GalleDor.Utilities.TJBusUtilities.uiOneMinute;

        protected readonly TFCAutomotiveInputs fAutomotiveInputs;
        private readonly DrumRotationOnChange fDrumRotationOnChange;
        protected bool fSensorUninitialized = true;
        /// <summary>
        /// Only Notify writes this, and the timer measures staleness from it.
        /// </summary>
        private long fLastInputUpdate; // in ticks

        /// <summary>
        /// Timer.Change takes milliseconds, so the callback first runs after 15 s and then every 15
        /// s.
        /// </summary>
        private readonly int UpdateTimeCheck = 15000; // 15 seconds.
        /// <summary>
        /// This is compared against TFCDateTime.Elapsed, so it is in the same ticks as
        /// fLastInputUpdate.
        /// </summary>
        private readonly long DeadTime = 30 * GalleDor.Utilities.TJBusUtilities.uiOneMinute; // 30 Minutes.
        private Timer fUpdateTimer;
        private bool fInitialNotification = true;

        protected TAutomotiveInputDrumRotationSensor(double anInitialRotationCount, DrumRotationOnChange aDrumRotationOnChange, 
                                                     TDrumRotationSensorType aSensorType, TGPIO_IO anIOs) : base(aSensorType, (UInt16)TJBusOtherSource.GPIO)
        {
            // Pin changes arrive through the abstract InputsChanged, which each subclass
            // overrides.
            fAutomotiveInputs = TFCAutomotiveInputsFactory.Create(InputsChanged, anIOs);

            fRotationCount = anInitialRotationCount;
            fDrumRotationOnChange = aDrumRotationOnChange;

            // The timer is built without a due time and only starts when Change sets both the due
            // time and the period.
            fUpdateTimer = new Timer(TimeoutCallback);
            fUpdateTimer.Change(UpdateTimeCheck, UpdateTimeCheck);
        }

        /// <summary>
        /// disposed is set before the children are released, so a repeated call returns at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (disposing)
            {
                fAutomotiveInputs.Dispose();
                fUpdateTimer.Dispose();
            }
        }

        protected abstract void InputsChanged(TGPIOStates aValue);

        /// <summary>
        /// Any state other than Off counts as active, and callers that need the opposite negate the
        /// result.
        /// </summary>
        protected static bool InputState(TGPIOStates aValue, int aPosition)
        {
            return aValue[aPosition] != TGPIOState.Off;
        }

        /// <summary>
        /// Runs on the timer thread. Because checks happen every 15 s, a stalled drum is reported
        /// Stopped between 30 min and about 30 min 15 s after its last Notify.
        /// </summary>
        private void TimeoutCallback(object? state)
        {
            if (fRotationDirection != TDrumRotationDirection.Stopped)
            {
                if (TFCDateTime.Elapsed(fLastInputUpdate) > DeadTime)
                {
                    fRotationDirection = TDrumRotationDirection.Stopped;

                    fRotationSpeed = 0;
                    Notify(TFCDateTime.Ticks);
                }

                return;
            }

            // Notify() at system start so the initial state is sent out right away
            if (fInitialNotification == true)
            {
                   Notify(TFCDateTime.Ticks);
            }
        }

        /// <summary>
        /// Clearing fInitialNotification here means the timer sends no initial notification once a
        /// real update has gone out.
        /// </summary>
        protected void Notify(long anUpdateTicks)
        {
            fInitialNotification = false;
            fLastInputUpdate = anUpdateTicks;

            if(fDrumRotationOnChange != null)
            {
                fDrumRotationOnChange(Values());
            }
        }
    }
}
