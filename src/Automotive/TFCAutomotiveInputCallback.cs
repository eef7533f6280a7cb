/*
 * Declares two callbacks: one takes a GPIO state, the other GPIO states.
 */
using GalleDor.GPIO;

namespace GalleDor.Automotive
{
    public delegate void TFCAutomotiveInputCallback(TGPIOState anIgnitionState);
    public delegate void TFCAutomotiveInputsCallback( TGPIOStates aValue );
}
