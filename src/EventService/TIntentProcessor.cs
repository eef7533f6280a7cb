using Android.Content;
using Android.Locations;
using GalleDor.Alerts;

namespace EventService
{
    /// <summary>
    /// Process the intent.
    /// </summary>
    /// <param name="anIntent"></param>
    public delegate void TIntentProcessor(Intent anIntent);
}
