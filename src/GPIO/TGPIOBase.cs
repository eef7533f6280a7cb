/*
 * Base for GPIO handlers. It keeps the type, the selected IO lines and a callback, and subclasses
 * report line changes through Notify, which forwards them to the callback. Disposal calls the base
 * dispose first, then runs the subclass Cleanup only when a callback exists, so a handler built
 * with a null callback never gets Cleanup from Dispose.
 */
using GalleDor.DataClasses;
using GalleDor.Utilities;
using GalleDor.Enumerations;

namespace GalleDor.GPIO
{
    public abstract class TGPIOBase : TFCDisposable
    {
        private const string TAG = nameof(TGPIOBase);

        protected readonly TGPIOType fGPIOType;
        /// <summary>
        /// Set of IO lines this handler covers; the factory combines lines as flags.
        /// </summary>
        protected readonly TGPIO_IO fIOs;
        protected readonly TGPIOCallback fCallback;

        #region Abstract methods
        protected abstract void Cleanup(bool disposing);
        #endregion

        #region Properties
        public TGPIOType GPIOType
        {
            get { return fGPIOType; }
        }
        #endregion

        protected TGPIOBase(TGPIOType aGPIOType, TGPIO_IO anIOs, TGPIOCallback aCallback)
        {
            TDebugUtilities.Log(TAG, "Create " + aGPIOType.ToString());
            fGPIOType = aGPIOType;
            fIOs = anIOs;
            fCallback = aCallback;
        }

        protected void Notify(TGPIO_IO anIO, TGPIOState aState)
        {
            TDebugUtilities.Log(TAG, "Notify " + anIO.ToString() + " " + aState.ToString());
            // A null callback only logs, so changes are dropped rather than raising an exception.
            if (fCallback != null)
            {
                fCallback(anIO, aState);
            }
            else
            {
                TDebugUtilities.Log(TAG, "Notify fcallback is null");
            }
        }

        /// <summary>
        /// Validity here means only that a callback was supplied.
        /// </summary>
        protected bool IsValid()
        {
            return fCallback != null;
        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            base.Dispose(disposing);

            // Skipped for null callbacks, such as the default handler's.
            if (IsValid())
            {
                Cleanup(disposing);
            }
        }

        ~TGPIOBase()
        {
            Dispose(false);
        }
        #endregion
    }
}
