/*
 * Creates GPIO handlers by type. The short overload selects all four IO lines; the full overload
 * maps Internal to TGPIOSensor and Unknown to the default handler.
 */
using GalleDor.Automotive.GPIO;
using GalleDor.Enumerations;
using GalleDor.Utilities;

namespace GalleDor.GPIO
{
    public static class TGPIOFactory
    {
        private const string TAG = nameof(TGPIOFactory);
        /// <summary>
        /// Flag combination of IO_1 through IO_4 used by the short overload.
        /// </summary>
        private const TGPIO_IO AllIO = TGPIO_IO.IO_1 | TGPIO_IO.IO_2 | TGPIO_IO.IO_3 | TGPIO_IO.IO_4;

        public static TGPIOBase Create(TGPIOType aGPIOType, TGPIOCallback aCallback)
        {
            return Create(aGPIOType, AllIO, aCallback);
        }

        public static TGPIOBase Create(TGPIOType aGPIOType, TGPIO_IO anIOs, TGPIOCallback aCallback)
        {
            TDebugUtilities.Log(TAG, "Create " + aGPIOType.ToString());

            switch (aGPIOType)
            {
                case TGPIOType.Internal:
                    return new TGPIOSensor(aGPIOType, anIOs, aCallback);
                case TGPIOType.Unknown:
                    // Ignores the requested IO lines and callback.
                    return new TGPIODefault();
                default:
                  // Any other type yields null, so callers must check the result.
                  return null;
            }
        }
    }
}
