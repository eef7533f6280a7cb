/*
 * Reports the drum rotation from an IBB probe by polling it over TFCIBBAccess. The constructor
 * opens the access with HandleDRSStatusResponse as its reply handler and starts a background
 * thread that calls HandleDRSStatusRequest every 250 ms; that handler sends a request only once
 * the current interval has passed since the last send. IgnitionStateChanged switches the interval,
 * and replies update the command assurance state and, for non-NACK answers, go to the change
 * callback.
 */
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.Threads;
using GalleDor.Utilities;

namespace GalleDor.DrumRotation.IBB
{
    /// <summary>
    /// The drum rotation that the IBB probe reports: its DRS status is asked from the IBB probe manager, every second
    /// with the ignition on and every five seconds with it off. A NACK answer carries the probe's failure code.
    /// </summary>
    internal class TIBBDrumProbe : TIgnitionDrumRotationSensor, ICommandAssuranceState
    {
        private const string TAG = "TIBBDrumProbe";
        /// <summary>
        /// How often the interval is checked; a request therefore goes out on the first 250 ms tick
        /// at or after its interval ends.
        /// </summary>
        private const int DRS_STATUS_CHECK_INTERVAL = 250;
        private const int DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL = 1000;
        private const int DRS_STATUS_IGNITION_OFF_REQUEST_INTERVAL = 5000;

        private readonly DrumRotationOnChange fOnChange;
        private readonly TProbeCommandAssuranceState fCAState = new TProbeCommandAssuranceState(10000L, 10000L);
        private readonly TFCIBBAccess fIBBAccess;
        private readonly TFCBackgroundIntervalThread fRequestThread;

        /// <summary>
        /// Written by IgnitionStateChanged and read by the request thread; it starts at the
        /// ignition-off interval until the first ignition change.
        /// </summary>
        private volatile int fCurrentRequestInterval = DRS_STATUS_IGNITION_OFF_REQUEST_INTERVAL;
        private long fLastRequestTime;

        public TIBBDrumProbe(DrumRotationOnChange anOnChange) : base(TDrumRotationSensorType.IBBProbe, (UInt16)TJBusOtherSource.IBBProbe)
        {
            TDebugUtilities.LogRecord(TAG, "Creation " + SensorType.ToString());
            fOnChange = anOnChange;
            fCAState.SetRunning(true);

            // The reply handler is given before StartService, so replies always have a place to
            // go.
            fIBBAccess = new TFCIBBAccess(HandleDRSStatusResponse);
            fIBBAccess.StartService();
            fRequestThread = new TFCBackgroundIntervalThread(TAG + ".RunRequestThread", HandleDRSStatusRequest, DRS_STATUS_CHECK_INTERVAL);
            fRequestThread.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // The request thread stops before the service, so no request goes to a stopped
                // access.
                fRequestThread.Stop();
                fIBBAccess.StopService();
            }
            disposed = true;
        }

        protected override void IgnitionStateChanged(bool anIgnitionState)
        {
            fCurrentRequestInterval = anIgnitionState ? DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL
                                                      : DRS_STATUS_IGNITION_OFF_REQUEST_INTERVAL;
        }

        public int GetCommandAssuranceState()
        {
            return TCommandAssuranceDiagnosticCodeScale.ScaleDiagnosticCode(fCAState.GetState(), GetType());
        }

        private void HandleDRSStatusRequest()
        {
            long lNow = TFCDateTime.Ticks;

            if ((lNow - fLastRequestTime) >= fCurrentRequestInterval)
            {
                bool lSendResult = fIBBAccess.SendData(TIBBXmlConverter.ToXmlDocument(new TCAGetDRSStatusRequest()).OuterXml);

                // Updated whether or not the send worked, so a failed send is retried only after a
                // full interval.
                fLastRequestTime = lNow;
                // Installed follows each send's result; requested is set only after a successful
                // send, with the ignition state.
                fCAState.SetInstalled(lSendResult);
                if (lSendResult)
                {
                    fCAState.SetRequested(IsIgnitionOn());
                }
            }
        }

        private void HandleDRSStatusResponse(string aResponse)
        {
            TCAGetDRSStatusResponse lResponse = TIBBBasePacket.Parse(aResponse) as TCAGetDRSStatusResponse;
            // Any other packet leaves the assurance state unchanged.
            if (lResponse == null)
            {
                TDebugUtilities.LogRecord(TAG, "not a DRS status answer");
                return;
            }

            // Marked complete before the ACK/NACK split; only a non-NACK answer reaches fOnChange.
            fCAState.SetResponseCompleted();
            if (lResponse.response.IsNack)
            {
                fCAState.SetNackResponse(TCAIOBoxChangeData.InterpretDiagnosticCode(lResponse.response.DiagnosticCode));
                return;
            }
            fCAState.SetAnswerResponse();
            fOnChange?.Invoke(new TCAIOBoxChangeData(SensorType, Source, lResponse));
        }
    }
}
