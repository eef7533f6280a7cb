// Stand-in for Android.Hardware (the Android SDK's android.hardware sensors): only the members the
// service calls, plus SensorManager.Post for the device's side.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    public enum SensorType
    {
        MagneticFieldUncalibrated = 14,
    }

    public enum SensorDelay
    {
        Fastest = 0,
    }

    public enum SensorStatus
    {
    }

    public sealed class Sensor : Java.Lang.Object
    {
        internal Sensor(SensorType type)
        {
            Type = type;
        }

        public SensorType Type { get; }
    }

    public class SensorEvent : Java.Lang.Object
    {
        internal SensorEvent(Sensor sensor, float[] values)
        {
            Sensor = sensor;
            Values = values;
        }

        public Sensor Sensor { get; }

        public IList<float> Values { get; }
    }

    // Every sensor type is present. Listeners are kept per sensor type.
    public class SensorManager : Java.Lang.Object
    {
        private readonly Dictionary<SensorType, Sensor> sensors = new Dictionary<SensorType, Sensor>();
        private readonly Dictionary<SensorType, List<ISensorEventListener>> listeners = new Dictionary<SensorType, List<ISensorEventListener>>();
        private readonly Dictionary<SensorType, float[]> readings = new Dictionary<SensorType, float[]>();

        /// <summary>
        /// Never gives null here, unlike Android, where a sensor type the device lacks gives null.
        /// </summary>
        public virtual Sensor GetDefaultSensor(SensorType type)
        {
            lock (sensors)
            {
                if (!sensors.TryGetValue(type, out Sensor sensor))
                {
                    sensor = new Sensor(type);
                    sensors[type] = sensor;
                }
                return sensor;
            }
        }

        /// <summary>
        /// The sampling period is ignored: events arrive only when the host posts a reading, not at
        /// the rate Android would deliver them.
        /// </summary>
        public virtual bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay samplingPeriodUs)
        {
            if (listener == null || sensor == null)
                return false;
            lock (listeners)
            {
                if (!listeners.TryGetValue(sensor.Type, out List<ISensorEventListener> list))
                {
                    list = new List<ISensorEventListener>();
                    listeners[sensor.Type] = list;
                }
                if (!list.Contains(listener))
                    list.Add(listener);
                // a continuous sensor: a new listener soon gets the current reading
                if (readings.TryGetValue(sensor.Type, out float[] reading))
                    System.Threading.Tasks.Task.Run(() => listener.OnSensorChanged(new SensorEvent(sensor, reading)));
            }
            return true;
        }

        public virtual void UnregisterListener(ISensorEventListener listener)
        {
            lock (listeners)
            {
                foreach (List<ISensorEventListener> list in listeners.Values)
                    list.Remove(listener);
            }
        }

        // Stub-only, the device's side: a reading from the sensor of this type,
        // delivered to the listeners registered for it, and kept as its current reading.
        public void Post(SensorType type, float[] values)
        {
            List<ISensorEventListener> targets;
            lock (listeners)
            {
                readings[type] = values;
                if (!listeners.TryGetValue(type, out List<ISensorEventListener> list))
                    return;
                targets = new List<ISensorEventListener>(list);
            }
            var e = new SensorEvent(GetDefaultSensor(type), values);
            foreach (ISensorEventListener listener in targets)
                listener.OnSensorChanged(e);
        }
    }
}
