/*
 * Fallback sensor for platforms without drum rotation support; it reports base defaults and holds
 * nothing to release.
 */
namespace GalleDor.DrumRotation
{
    public class TDrumRotationDefaultSensor : TDrumRotationSensor
    {
        public TDrumRotationDefaultSensor() : base(TDrumRotationSensorType.Unknown, 4002) { }

        #region IDisposable
        /// <summary>
        /// Only sets the disposed flag, so repeated calls are harmless.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            disposed = true;
        }
        #endregion
    }
}
