/*
 * Adds an ignition on/off flag to a drum rotation sensor, with a hook that subclasses override to
 * react when the state is updated.
 */
using System;
using GalleDor.Interface.IgnitionState;
using GalleDor.Utilities;

namespace GalleDor.DrumRotation
{
    public abstract class TIgnitionDrumRotationSensor : TDrumRotationSensor, IIgnitionState
    {
        private const string TAG = nameof(TIgnitionDrumRotationSensor);

        /// <summary>
        /// Volatile so IsIgnitionOn on another thread reads the latest value written by
        /// UpdateIgnitionState.
        /// </summary>
        private volatile bool fIgnitionOn;

        protected TIgnitionDrumRotationSensor(TDrumRotationSensorType aSensorType, UInt16 aSource) : base(aSensorType, aSource)
        {
        }

        public bool IsIgnitionOn()
        {
            return fIgnitionOn;
        }

        public void UpdateIgnitionState(bool anIgnitionState)
        {
            TDebugUtilities.Log(TAG, "UpdateIgntionState to " + anIgnitionState.ToString());
            // Stored before the hook runs, so an override already sees the new value through
            // IsIgnitionOn.
            fIgnitionOn = anIgnitionState;
            IgnitionStateChanged(anIgnitionState);
        }

        /// <summary>
        /// Does nothing by default.
        /// </summary>
        protected virtual void IgnitionStateChanged(bool anIgnitionState)
        {
        }
    }
}
