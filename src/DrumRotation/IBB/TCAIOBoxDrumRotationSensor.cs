/*
 * Polls an IO box for drum rotation status over IBB and reports each new answer as
 * TCAIOBoxChangeData. A background interval thread checks every 250 ms and sends a GetDRSStatus
 * request once the current request interval has passed since the last send. Replies arrive through
 * the TFCIBBAccess callback, and each one is parsed on a new temporary thread. The command
 * assurance state is updated on every send and every reply. The request interval follows ignition,
 * and answers that repeat the previous AnswerId are dropped.
 */
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.Threads;
using GalleDor.Utilities;

namespace GalleDor.DrumRotation.IBB
{
    internal class TCAIOBoxDrumRotationSensor : TIgnitionDrumRotationSensor, ICommandAssuranceState
    {
        private const string TAG = "TCAIOBoxDrumRotationSensor";
        /// <summary>
        /// This is the period passed to the background thread; HandleDRSStatusRequest decides on
        /// each call whether a send is due.
        /// </summary>
        private const int DRS_STATUS_CHECK_INTERVAL = 250;
        private const int DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MINIMUM = 1000;
        private const int DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MAXIMUM = 5000;
        private const int DRS_STATUS_IGNITION_OFF_REQUEST_INTERVAL = 5000;


        private readonly DrumRotationOnChange fOnChange;
        private TFCBackgroundIntervalThread? fRequestThread;
        private TFCIBBAccess? fIBBAccess;
 
        /// <summary>
        /// This is volatile because ignition changes and reply threads write it while the request
        /// thread reads it.
        /// </summary>
        private volatile int fCurrentRequestInterval = DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MINIMUM;
        private readonly TIOBoxDRSCommandAssuranceState fCAState;
        
        /// <summary>
        /// This starts at 0, so the first check sends as soon as Ticks exceeds the interval.
        /// </summary>
        private long fLastRequestTime;
        /// <summary>
        /// This starts equal to NO_ANSWER_ID_VALUE, and answers with that id always pass the
        /// duplicate filter.
        /// </summary>
        private int fLastAnswerId = 0;

        public TCAIOBoxDrumRotationSensor(DrumRotationOnChange aOnChange, TDrumRotationSensorType aSensorType) : base(aSensorType, (UInt16)TJBusOtherSource.CA_IOBOX)
        {
            TDebugUtilities.LogRecord(TAG, "Creation " + SensorType.ToString());

            fCAState = new TIOBoxDRSCommandAssuranceState(10000L, 10000L);

            // The assurance state is marked running before any request can be sent.
            fCAState.SetRunning(true);

            fOnChange = aOnChange;
            StartRequestHandling();
        }

        /// <summary>
        /// Any existing thread is stopped first. Without fOnChange, no IBB access or thread is
        /// created and the method returns false, so no requests are ever sent.
        /// </summary>
        private bool StartRequestHandling()
        {
            if (fRequestThread != null)
            {
                fRequestThread.Stop();
                fRequestThread = null;
            }

            if (fOnChange != null)
            {
                fIBBAccess = new TFCIBBAccess(this.HandleDRSStatusResponse);
                fIBBAccess.StartService();

                fRequestThread = new TFCBackgroundIntervalThread(TAG + ".RunRequestThread",
                                                                this.HandleDRSStatusRequest,
                                                                DRS_STATUS_CHECK_INTERVAL);
                fRequestThread.Start();
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // The request thread is stopped before the service is released, because each tick
            // dereferences fIBBAccess.
            if (disposing)
            {
                if (fRequestThread != null)
                {
                    fRequestThread.Stop();
                }
                fRequestThread = null;

                fIBBAccess?.StopService();
                fIBBAccess = null;
            }
            disposed = true;
        }

        /// <summary>
        /// The interval is reset before the base call. Turning ignition on starts at 1000 until the
        /// device reports an interval, and turning it off fixes the interval at 5000.
        /// </summary>
        protected override void IgnitionStateChanged(bool anIgnitionState)
        {
            fCurrentRequestInterval = anIgnitionState ? DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MINIMUM
                                                      : DRS_STATUS_IGNITION_OFF_REQUEST_INTERVAL;

            base.IgnitionStateChanged(anIgnitionState);
            TDebugUtilities.Log(TAG, "IgnitionStateChanged to " + anIgnitionState.ToString() + " Request Interval is " + fCurrentRequestInterval.ToString());
        }
        /// <summary>
        /// This has no effect with ignition off, so the off interval of 5000 holds. With ignition
        /// on, 300 or -1 becomes 1000, 2500 stays 2500 and 8000 becomes 5000.
        /// </summary>
        private void UpdateRequestInterval(int anInterval) 
        {
            if (IsIgnitionOn()) 
            {
                if (anInterval < DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MINIMUM) 
                {
                    fCurrentRequestInterval = DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MINIMUM;
                } 
                else if (anInterval > DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MAXIMUM ) 
                {
                    fCurrentRequestInterval = DRS_STATUS_IGNITION_ON_REQUEST_INTERVAL_MAXIMUM;
                } 
                else 
                {
                    fCurrentRequestInterval = anInterval;
                }

                TDebugUtilities.Log(TAG, "UpdateRequestInterval Request Interval is " + fCurrentRequestInterval.ToString());
            }
        }

        /// <summary>
        /// Runs on the background thread. The timestamp is updated whether or not the send
        /// succeeded, so a failed send is retried only after a full interval.
        /// </summary>
        private void HandleDRSStatusRequest()
        {
            long lNow = TFCDateTime.Ticks;

            if ((lNow - fLastRequestTime) >= fCurrentRequestInterval)
            {
                string lRequest = PrepareRequest(new TCAGetDRSStatusRequest());
                bool lSendResult = fIBBAccess!.SendData(lRequest);

                fLastRequestTime = lNow;

                // Installed reflects whether the send worked, and requested is set only after a
                // successful send, carrying the ignition state.
                fCAState.SetInstalled(lSendResult);
                if (lSendResult)
                {
                        fCAState.SetRequested(IsIgnitionOn());
                }
              
            }
        }

        /// <summary>
        /// This class's scale factor is 1, so the state is returned unscaled.
        /// </summary>
        public int GetCommandAssuranceState()
        {
            return TCommandAssuranceDiagnosticCodeScale.ScaleDiagnosticCode(fCAState.GetState(), this.GetType());
        }

        static private string PrepareRequest(TIBBBasePacket aRequest)
        {
            return TIBBXmlConverter.ToXmlDocument(aRequest).OuterXml;
        }

        private void HandleDRSStatusResponse(string aResponse)
        {
            TDebugUtilities.LogRecord(TAG, "HandleDRSStatusResponse " + aResponse);
            // The packet must be a GetDRSStatus answer. Anything else, or a packet that fails to
            // parse, is only logged.
            new TFCTemporaryBackgroundThread("HandleDRSStatusResponse", () =>
                                                                        {
                                                                            TIBBBasePacket? lPacket = TIBBBasePacket.Parse(aResponse);
                                                                            if (lPacket != null)
                                                                            {
                                                                                if (lPacket.Command == TIBBCommandType.GetDRSStatus &&
                                                                                    lPacket.PacketType == TIBBPacketType.Answer)
                                                                                {
                                                                                    TCAGetDRSStatusResponse response = (TCAGetDRSStatusResponse)lPacket;
                                                                                    // The assurance state is updated before the NACK
                                                                                    // check, so NACK replies are recorded too.
                                                                                    SetCAState(response);
                                                                                    if (response == null || response.response == null || response.response.IsNack)
                                                                                    {
                                                                                        TDebugUtilities.LogRecord(TAG, "response is NULL or response is NACK");
                                                                                    } 
                                                                                    else
                                                                                    {
                                                                                        TCAIOBoxChangeData? lChangeData = new TCAIOBoxChangeData(SensorType, Source, response);
                                                                                        if(lChangeData != null)
                                                                                        {
                                                                                            // For example, ids 7, 7, 8 forward the first 7, drop
                                                                                            // the second and forward 8, while id 0 is always
                                                                                            // forwarded.
                                                                                            if (lChangeData.AnswerId == TCAIOBoxChangeData.NO_ANSWER_ID_VALUE || lChangeData.AnswerId != fLastAnswerId)
                                                                                            {
                                                                                                fLastAnswerId = lChangeData.AnswerId;

                                                                                                // The sensor type is overwritten with CA_IOBOX,
                                                                                                // replacing the type given to the constructor.
                                                                                                lChangeData.SensorType = TDrumRotationSensorType.CA_IOBOX;
                                                                                                // The interval is applied before forwarding, so the
                                                                                                // next request timing follows this answer.
                                                                                                UpdateRequestInterval(lChangeData.Interval);
                                                                                                fOnChange!(lChangeData);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                TDebugUtilities.LogRecord(TAG,  "ChangeData has same AnswerId");                                                                                            
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            TDebugUtilities.LogRecord(TAG,  "ChangeData is null");
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    TDebugUtilities.LogRecord(TAG,  "BasePacket is not (TIBBCommandType.GET_DRS_STATUS and TIBBPacketType.Answer)");
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                TDebugUtilities.LogRecord(TAG,  "BasePacket is null");
                                                                            }
                                                                        }).Start();
         }

        /// <summary>
        /// Completion is always recorded first. A NACK then stores the high byte of the shifted
        /// diagnostic code; for example, a raw 0x12345678 stores 0x12.
        /// </summary>
        private void SetCAState(TCAGetDRSStatusResponse responsePacket)
        {
            fCAState.SetResponseCompleted();

            if ((responsePacket != null) && (responsePacket.response != null) && responsePacket.response.IsNack)
            {
                int diagCode = TCAIOBoxChangeData.InterpretDiagnosticCode(responsePacket.response.DiagnosticCode);

                fCAState.SetNackResponse(TCAIOBoxChangeData.GetNACKDiagnosticCode(diagCode));
            }
            else
            {
                fCAState.SetAnswerResponse();
            }
        }
    }
}
