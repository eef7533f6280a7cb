/*
 * Combines an IO-box drum rotation sensor and an IBB drum probe into one sensor. IO-box updates
 * are cached and then forwarded unchanged. Probe updates have their rotation fields overwritten
 * with the cached IO-box values before forwarding, so rotation data always comes from the IO box.
 * Ignition updates go to both children, but the ignition state is read from the IO box alone. The
 * command assurance code is the sum of both children's scaled codes. The lock keeps disposal from
 * interleaving with the two locked readers.
 */
using GalleDor.Enumerations;
using GalleDor.Interface.IgnitionState;

using GalleDor.Utilities;

namespace GalleDor.DrumRotation.IBB
{
    internal class TCADualDrumRotationSensor :  TDrumRotationSensor, IIgnitionState, ICommandAssuranceState
    {
        private const string TAG = "CADualDrumRotationSensor";

        /// <summary>
        /// Both children are set to null on dispose, so every reader checks for null before use.
        /// </summary>
        private volatile TCAIOBoxDrumRotationSensor? fCAIOBox;
        private volatile TIBBDrumProbe?              fIBBDrumProbe;
        private readonly DrumRotationOnChange fOnChangeData;
        private object fSensorLock = new object();

        // used to hold last CAIOBox values when Probe sends an update
        private double fCAIOBoxRotationSpeed;
        /// <summary>
        /// These keep their default values until the first IO-box update, so a probe update that
        /// arrives earlier carries zeros and the default direction.
        /// </summary>
        private double fCAIOBoxRotationCount; 
        private TDrumRotationDirection fCAIOBoxRotationDirection;
        private int fCAIOBoxDiagnosticCode;

        public TCADualDrumRotationSensor(DrumRotationOnChange aOnChange, TDrumRotationSensorType aSensorType) : base(aSensorType, (UInt16)TJBusOtherSource.CA_IOBOX)
        {
            TDebugUtilities.LogRecord(TAG, "Creation " + SensorType.ToString());

            // This is assigned before the children are built because the IO-box child starts
            // requesting in its own constructor, and its handler forwards through this callback.
            fOnChangeData = aOnChange;

            fCAIOBox = new TCAIOBoxDrumRotationSensor(new DrumRotationOnChange(this.HandleCAIOBoxChangeData), aSensorType);
            fIBBDrumProbe = new TIBBDrumProbe(new DrumRotationOnChange(this.HandleIBBProbeChangeData));
        }

        protected override void Dispose(bool disposing)
        {        
            if (disposed) 
            { 
                return; 
            }

            if (disposing)
            {
                // The children are nulled under the lock, so IsIgnitionOn and
                // GetCommandAssuranceState see either a live child or null.
                lock(fSensorLock)
                {
                    fCAIOBox!.Dispose();
                    fCAIOBox = null;
                   
                    fIBBDrumProbe!.Dispose();
                    fIBBDrumProbe = null;
                }
            }
            disposed = true;
        }

        /// <summary>
        /// A null update is still forwarded, but the cache keeps its previous values.
        /// </summary>
        private void HandleCAIOBoxChangeData(TDrumRotationChangeData aChangeData)
        {
            if (aChangeData != null)
            {
                fCAIOBoxRotationSpeed = aChangeData.RotationSpeed;
                fCAIOBoxRotationCount = aChangeData.RotationCount; 
                fCAIOBoxRotationDirection = aChangeData.RotationDirection;
                fCAIOBoxDiagnosticCode = aChangeData.DiagnosticCode;
            }

            fOnChangeData?.Invoke(aChangeData);
        }

        /// <summary>
        /// This edits the probe's object in place, replacing speed, count, direction and diagnostic
        /// code, and keeps the probe's other fields.
        /// </summary>
        private void HandleIBBProbeChangeData(TDrumRotationChangeData aChangeData)
        {
            if (aChangeData != null)
            {
                aChangeData.RotationSpeed = fCAIOBoxRotationSpeed;
                aChangeData.RotationCount = fCAIOBoxRotationCount;
                aChangeData.RotationDirection = fCAIOBoxRotationDirection;
                aChangeData.DiagnosticCode = fCAIOBoxDiagnosticCode;
            }

            fOnChangeData?.Invoke(aChangeData);
        }

        public void UpdateIgnitionState(bool anIgnitionState)
        {
            fCAIOBox?.UpdateIgnitionState(anIgnitionState);
            fIBBDrumProbe?.UpdateIgnitionState(anIgnitionState);
        }

        /// <summary>
        /// This returns false once the sensor is disposed, and it does not consult the probe.
        /// </summary>
        public bool IsIgnitionOn()
        {
            lock(fSensorLock)
            {
                if(fCAIOBox != null)
                {
                    return fCAIOBox.IsIgnitionOn();
                }
            }
            return false;
        }

        /// <summary>
        /// The sum works because each code is already scaled. For example, when both children are
        /// gone, the result is NO_INSTANCE × 1 + NO_INSTANCE × 100.
        /// </summary>
        public int GetCommandAssuranceState()
        {
            int lCAIOBoxDiagnosticCode;
            int lCAProbeDiagnosticCode;

            lock(fSensorLock)
            {
                if (fCAIOBox != null)
                {
                    lCAIOBoxDiagnosticCode = fCAIOBox.GetCommandAssuranceState();
                }
                else
                {
                    lCAIOBoxDiagnosticCode = TCommandAssuranceDiagnosticCodeScale.ScaleNoInstanceCode(typeof(TCAIOBoxDrumRotationSensor));
                }

                if(fIBBDrumProbe != null)
                {
                    lCAProbeDiagnosticCode = fIBBDrumProbe.GetCommandAssuranceState();
                }
                else
                {
                    lCAProbeDiagnosticCode = TCommandAssuranceDiagnosticCodeScale.ScaleNoInstanceCode(typeof(TIBBDrumProbe));
                }
            }

            return lCAIOBoxDiagnosticCode + lCAProbeDiagnosticCode;
        }
    }
}
