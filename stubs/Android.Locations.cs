// Stand-in for Android.Locations (the Android SDK's android.location): only Location, with plain properties.
namespace Android.Locations
{
    public class Location : Java.Lang.Object, Android.OS.IParcelable
    {
        private double altitude;
        private float speed;
        private float bearing;
        private bool hasAltitude;
        private bool hasSpeed;
        private bool hasBearing;

        public Location(string provider)
        {
            Provider = provider;
        }

        public virtual string Provider { get; set; }

        public virtual double Latitude { get; set; }

        public virtual double Longitude { get; set; }

        // Milliseconds since the Unix epoch.
        public virtual long Time { get; set; }

        public virtual float Accuracy { get; set; }

        // Like Android, setting a value also marks it present.
        public virtual double Altitude
        {
            get => altitude;
            set { altitude = value; hasAltitude = true; }
        }

        public virtual float Speed
        {
            get => speed;
            set { speed = value; hasSpeed = true; }
        }

        public virtual float Bearing
        {
            get => bearing;
            set { bearing = value; hasBearing = true; }
        }

        public virtual bool HasAltitude() => hasAltitude;

        public virtual bool HasSpeed() => hasSpeed;

        public virtual bool HasBearing() => hasBearing;
    }
}
