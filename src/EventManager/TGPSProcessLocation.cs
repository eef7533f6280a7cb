using Android.Locations;

namespace EventManager
{
    /// <summary>
    /// Our call back from eventsservice to activity.
    /// </summary>
    /// <param name="aLocation"></param>
    public delegate void TGPSProcessLocation(Location aLocation);

    /// <summary>
    /// Like TGPSProcessLocation, but also passes a timestamp as a long.
    /// </summary>
    public delegate void THandleGPSLocation(long timestamp, Location aLocation);
}
