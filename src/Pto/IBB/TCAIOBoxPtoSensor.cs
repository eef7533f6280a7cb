/*
 * Reports the PTO state of a CA IOBox by polling. The constructor starts the IBB service
 * connection, then a background thread that sends a GetDRSStatus request as XML every 1000 ms. The
 * IBB access hands each reply to HandleStatusResponse, which turns the PtoSensorState value into
 * an on/off state and passes it to the callback. The callback runs on every usable reply, not only
 * when the state changes. Dispose stops the polling thread before stopping the service.
 */
using System.Collections.Generic;
using System.Xml;
using GalleDor.DrumRotation.IBB;
using GalleDor.Threads;
using GalleDor.Utilities;

namespace GalleDor.Pto.IBB
{
    /// <summary>
    /// The PTO input of the CA IOBox, read from the IOBox's DRS status that the IBB probe manager answers every second.
    /// CA_IOBOX_REVERSE: the input is off while the PTO is on.
    /// </summary>
    internal class TCAIOBoxPtoSensor : IDisposable
    {
        private const string TAG = "TCAIOBoxPtoSensor";
        private const int PTO_STATUS_REQUEST_INTERVAL = 1000;

        private readonly TPtoSensorType fSensorType;
        private readonly PtoSensorOnChange fOnChange;
        private readonly TFCIBBAccess fIBBAccess;
        private readonly TFCBackgroundIntervalThread fRequestThread;

        public TCAIOBoxPtoSensor(PtoSensorOnChange anOnChange, TPtoSensorType aSensorType)
        {
            TDebugUtilities.LogRecord(TAG, "Creation " + aSensorType.ToString());
            fSensorType = aSensorType;
            fOnChange = anOnChange;

            fIBBAccess = new TFCIBBAccess(HandleStatusResponse);
            fIBBAccess.StartService();
            // The thread runs HandleStatusRequest once per interval; replies come back separately,
            // through the handler given to TFCIBBAccess.
            fRequestThread = new TFCBackgroundIntervalThread(TAG + ".RunRequestThread", HandleStatusRequest, PTO_STATUS_REQUEST_INTERVAL);
            fRequestThread.Start();
        }

        public TPtoSensorType SensorType
        {
            get { return fSensorType; }
        }

        public void Dispose()
        {
            fRequestThread.Stop();
            fIBBAccess.StopService();
        }

        private void HandleStatusRequest()
        {
            fIBBAccess.SendData(TIBBXmlConverter.ToXmlDocument(new TCAGetDRSStatusRequest()).OuterXml);
        }

        private void HandleStatusResponse(string aResponse)
        {
            TIBBXmlConverter lConverter = TIBBXmlConverter.Parse(aResponse);
            // A reply that does not parse, is not an answer, or answers another command is dropped
            // without a callback.
            if (lConverter == null || lConverter.PacketType != TIBBPacketType.Answer || lConverter.Command != TIBBConstants.GetDRSStatusCommand)
            {
                return;
            }
            TIBBInt32 lInput = new TPtoStatusOut(lConverter.Body).PtoSensorState;
            // When the state tag has no value, nothing is reported, so the last reported state
            // stands.
            if (lInput.HasValue)
            {
                // A non-zero input means on, and the reverse type flips it: with input 1, a normal
                // sensor gives true and CA_IOBOX_REVERSE gives false; with input 0, reverse gives
                // true.
                bool lPtoOn = (lInput.Value != 0) != (fSensorType == TPtoSensorType.CA_IOBOX_REVERSE);
                fOnChange?.Invoke(new TPtoSensorChangeData() { PtoOn = lPtoOn });
            }
        }

        private class TPtoStatusOut : TIBBData
        {
            private const string PTO_SENSOR_STATE_TAG = "PtoSensorState";

            public TPtoStatusOut(XmlNode aRoot) : base(aRoot, new List<string> { PTO_SENSOR_STATE_TAG })
            {
            }

            public TIBBInt32 PtoSensorState { get { return GetInt32(PTO_SENSOR_STATE_TAG); } }
        }
    }
}
