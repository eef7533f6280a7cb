/*
 * Internal contract that maps an incoming Android Intent to a returned Intent.
 */
using Android.Content;

namespace GalleDor.BoundService
{
    internal interface IIntentCallback
    {
        Intent HandleIntent(Intent i);
    }
}
