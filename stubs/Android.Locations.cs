// Stand-in for Android.Locations (the Android SDK's android.location): Location, with plain properties, and the
// location service's members the service calls, plus LocationManager.Post for the device's side.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Locations
{
    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
    }

    // Listeners are kept per provider. Every fix is delivered: the minimum time and distance are not applied.
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        private readonly List<KeyValuePair<string, ILocationListener>> listeners = new List<KeyValuePair<string, ILocationListener>>();

        public virtual void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, ILocationListener listener)
        {
            lock (listeners)
            {
                // like Android, a listener registered again replaces its earlier registration
                listeners.RemoveAll(entry => entry.Value == listener);
                listeners.Add(new KeyValuePair<string, ILocationListener>(provider, listener));
            }
        }

        public virtual void RemoveUpdates(ILocationListener listener)
        {
            lock (listeners)
            {
                listeners.RemoveAll(entry => entry.Value == listener);
            }
        }

        // Stub-only, the device's side: a fix from the location's provider, delivered to the listeners
        // registered for that provider.
        public void Post(Location location)
        {
            List<ILocationListener> targets;
            lock (listeners)
            {
                targets = listeners.FindAll(entry => entry.Key == location.Provider).ConvertAll(entry => entry.Value);
            }
            foreach (ILocationListener listener in targets)
                listener.OnLocationChanged(location);
        }
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public virtual string Provider { get; }

        public virtual double Latitude { get; set; }

        public virtual double Longitude { get; set; }

        // Milliseconds since the Unix epoch.
        public virtual long Time { get; set; }

        public virtual double Altitude { get; set; }

        public virtual float Speed { get; set; }

        public virtual float Bearing { get; set; }
    }
}
