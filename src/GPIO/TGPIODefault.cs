/*
 * Placeholder GPIO handler with unknown type, no IO lines and no callback; it never notifies.
 */
using GalleDor.Utilities;
using GalleDor.Enumerations;

namespace GalleDor.GPIO
{
    public class TGPIODefault : TGPIOBase
    {
        private const string TAG = nameof(TGPIODefault);

        public TGPIODefault() : base(TGPIOType.Unknown, TGPIO_IO.Unknown, null)
        {
            TDebugUtilities.Log(TAG, "Create");
        }

        /// <summary>
        /// Never reached through Dispose, because the null callback makes IsValid false.
        /// </summary>
        protected override void Cleanup(bool disposing)
        {
        }
    }
}
