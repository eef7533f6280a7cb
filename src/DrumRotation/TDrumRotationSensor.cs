/*
 * Base for drum rotation sensors. Subclasses update the protected reading fields, and Values()
 * copies them into a new TDrumRotationChangeData on each call. Disposal follows the standard
 * pattern: Dispose() calls Dispose(true) and suppresses finalization, while the finalizer calls
 * Dispose(false).
 */
using System;

namespace GalleDor.DrumRotation
{
    public abstract class TDrumRotationSensor : IDisposable
    {
        private readonly TDrumRotationSensorType fSensorType;
        private readonly UInt16 fSource;

        protected bool disposed = false;

        /// <summary>
        /// Until a subclass updates them, readings are zero speed and count, unknown direction and
        /// no diagnostic.
        /// </summary>
        protected double fRotationCount = 0;
        protected double fRotationSpeed = 0;
        protected TDrumRotationDirection fRotationDirection = TDrumRotationDirection.Unknown;

        protected int fDiagnosticCode = TDrumRotationChangeData.NO_DIAGNOSTIC_CODE;

        #region Abstract methods
        protected abstract void Dispose(bool disposing);
        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only if Dispose() was never called, since that call suppresses finalization.
        /// </summary>
        ~TDrumRotationSensor()
        {
            Dispose(false);
        }
        #endregion

        #region Properties
        public TDrumRotationSensorType SensorType
        {
            get { return fSensorType; }
        }

        public UInt16 Source
        {
            get { return fSource; }
        }
        #endregion

        protected TDrumRotationSensor(TDrumRotationSensorType aSensorType, UInt16 aSource)
        {
            fSensorType = aSensorType;
            fSource = aSource;
        }

        /// <summary>
        /// Builds a new object each call, so callers can keep it while the sensor keeps changing
        /// its fields.
        /// </summary>
        public virtual TDrumRotationChangeData Values()
        {
            var lData = new TDrumRotationChangeData()
            {
                SensorType = fSensorType,
                Source = fSource,
                RotationSpeed = fRotationSpeed,
                RotationDirection = fRotationDirection,
                RotationCount = fRotationCount,
                DiagnosticCode = fDiagnosticCode,
            };
            return lData;
        }
    }
}
