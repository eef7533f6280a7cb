/*
 * Internal contract that receives an Android Intent as a message and returns nothing.
 */
using Android.Content;

namespace GalleDor.BoundService
{
    internal interface IIntentServiceConnectionCallback
    {
        void HandleMessage(Intent i);
    }
}
