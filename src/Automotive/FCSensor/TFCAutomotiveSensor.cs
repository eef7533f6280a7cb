/*
 * Registers a listener with the Android SensorManager for the default uncalibrated magnetic field
 * sensor. Each event's first value is truncated to int, masked and forwarded to a callback. The
 * callback and mask are stored only when registration succeeds, so a null callback marks an
 * unregistered instance, and both disposal and event handling check it.
 */
using System;
using Android.Hardware;
using GalleDor.DataClasses;
using GalleDor.Utilities;
using GalleDor.ObteVan.OS;


namespace GalleDor.Automotive.FCSensor;
internal class TFCAutomotiveSensor : TFCJavaDisposable, ISensorEventListener
{
	private const string TAG = nameof(TFCAutomotiveSensor);
	private const SensorType AutomotiveSensor = SensorType.MagneticFieldUncalibrated;
    private readonly TFCAutomotiveSensorCallback fCallback;
	private readonly int fInputsMask;

    public TFCAutomotiveSensor(TFCAutomotiveSensorCallback aCallback, int anInputsMask): this(aCallback, anInputsMask, SensorDelay.Fastest)
    {}

	public TFCAutomotiveSensor(TFCAutomotiveSensorCallback aCallback, int anInputsMask, SensorDelay aSensorDelay)
    {
		TDebugUtilities.Log(TAG, "Create");
        if (aCallback != null)
        {
            SensorManager lSensorManager = ObteVanDevice.GetSensorManager();
            Sensor lSensor = lSensorManager.GetDefaultSensor(AutomotiveSensor);
            bool lRegistered = lSensorManager.RegisterListener(this, lSensor, aSensorDelay);
            if (lRegistered)
            {
                TDebugUtilities.Log(TAG, "Create Listener Registered");
                fCallback = aCallback;
                fInputsMask = anInputsMask;
            }
        }
     }

    protected override void Dispose(bool disposing)
    {
        if (!disposed)
        {
            if(fCallback != null)
            {
                ObteVanDevice.GetSensorManager().UnregisterListener(this);            
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The finalizer passes false, so Dispose still unregisters the listener when the object was
    /// never disposed explicitly.
    /// </summary>
    ~TFCAutomotiveSensor()
    {
        Dispose(false);
    }

    void ISensorEventListener.OnAccuracyChanged(Sensor sensor, SensorStatus accuracy)
    {
    }

    void ISensorEventListener.OnSensorChanged(SensorEvent e)
    {
	    TDebugUtilities.Log(TAG, "OnSensorChanged called");
		// Events from any other sensor type are ignored.
		if ((fCallback != null) && (e.Sensor.Type == AutomotiveSensor))
        {
            // The float is truncated toward zero before masking; for example, 13.7 with mask
            // 0b0101 gives 13 & 5 = 5.
            int lInputs = (int)e.Values[0] & fInputsMask;
            fCallback(lInputs);
        }
    }
}
