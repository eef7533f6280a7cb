/*
 * Finds a CAN bus baud rate by opening a live data source in silent mode and trying 125, 250, 500
 * and 1000 in turn until the adapter reports a valid rate, a rate it cannot switch to, or no
 * traffic. Run starts the search on the calling thread or on a background thread. RunDetection
 * acquires the adapter and data source, steps through rates with GetDetectionStatus and
 * NextBaudrate, and then releases everything and reports the outcome through the callback. While
 * detection runs, incoming bytes reach the adapter through DSCallback and ProcessData.
 */
using System;
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.JBusAdapter;
using GalleDor.JBusDataSource;
using GalleDor.Threads;
using GalleDor.Utilities;

namespace GalleDor.JBusService
{
    public class TCANAutoDetect
    {
        #region Private
        private const string TAG = "TCANAutoDetect";
        /// <summary>
        /// Static, so it is shared by every instance. AcquireResources sets it and ReleaseResources
        /// clears it, and Run returns false while it is set.
        /// </summary>
        private static volatile bool fActive;      // Lock for this process to avoid reentrance

        private TJBusDataSource fDataSource;
        private TJBusAdapter fAdapter;
        private readonly TJBusAdapterType fAdapterType;
        private readonly string fDSName;

        private readonly TCallback fCallback;
        #endregion
        public static bool Active { get { return fActive; } }

        /// <summary>
        /// Stays BRNone unless some rate tests valid, so BRNone in the callback means nothing was
        /// detected. It is volatile because the background thread writes it and other threads may
        /// read it.
        /// </summary>
        private volatile TCANBaudRate fDetectedCANBaudrate = TCANBaudRate.BRNone;
        public TCANBaudRate DetectedCANBaudrate { get { return fDetectedCANBaudrate; } }
        public TCANAutoDetect(TJBusAdapterType anAdapterType, string aDSName, TCallback aCallback)
        {
            fAdapterType = anAdapterType;
            fDSName = aDSName;
            fCallback = aCallback;
        }
        /// <summary>
        /// Returns false without doing anything when there is no callback or a detection is already
        /// active. The detected rate comes only through the callback, never through this return
        /// value.
        /// </summary>
        public Boolean Run(Boolean aWaitForCompletion)
        {
            if (fCallback == null || fActive) return false;

            if (aWaitForCompletion) { RunDetection(); }
            else
            {
                TFCBackgroundThread lThread = new TFCBackgroundThread(TAG, RunDetection);
                lThread.Start();
            }
            return true;
        }
        private void RunDetection()
        {
            Boolean lContinue;
            var lBaudrate = TCANBaudRate.BR125;

            TDebugUtilities.LogRecord(TAG, "Auto-detection started");
            try
            {
                // The data source is created at 125, the first rate tried.
                AcquireResources(fAdapterType, fDSName, lBaudrate);
                // If this returns false the loop is skipped, and the finally block still reports
                // BRNone.
                lContinue = fDataSource.EnableAutoDetect();
                while (lContinue)
                {
                    TDebugUtilities.LogRecord(TAG, "Testing CAN Baud Rate " + lBaudrate.ToString());
                    fDataSource.CANBaudRate = lBaudrate;
                    if (lContinue)
                    {
                        // Only BaudrateInvalid leaves lContinue true so the next rate is tried.
                        // The other three outcomes end the search at this rate.
                        switch (GetDetectionStatus(lBaudrate))
                        {
                            case TCANDetectionStatus.BaudrateValid:
                                lContinue = false;
                                fDetectedCANBaudrate = lBaudrate;
                                TDebugUtilities.LogRecord(TAG, "Detected Baudrate " + lBaudrate.ToString());
                                break;
                            case TCANDetectionStatus.BaudrateInvalid:
                                TDebugUtilities.LogRecord(TAG, "Not Baudrate " + lBaudrate.ToString());
                                break;
                            case TCANDetectionStatus.BaudrateMismatch:
                                lContinue = false;
                                TDebugUtilities.LogRecord(TAG, "Unable to change Baudrate");
                                break;
                            case TCANDetectionStatus.NoCANTraffic:
                                lContinue = false;
                                TDebugUtilities.LogRecord(TAG, "No CAN traffic");
                                break;
                        }
                    }
                    // After 1000 this yields BRNone and the break ends the search. After a
                    // stopping outcome the advance is harmless, because the while test exits
                    // first.
                    lBaudrate = NextBaudrate(lBaudrate);
                    if (lBaudrate == TCANBaudRate.BRNone) { break; }
                }
            }
            catch (Exception e)
            {
                TDebugUtilities.LogRecord(TAG, "Detection failed: " + e.Message);
            }
            finally
            {
               // This runs after exceptions too, so the data source is stopped, the active flag is
               // cleared and the callback always fires.
               ReleaseResources();
               ProcessCallback();
            }
        }
        private void ProcessCallback()
        {
            TDebugUtilities.LogRecord(TAG, "Detection ended.  " + (fDetectedCANBaudrate == TCANBaudRate.BRNone ? "Cannot determine Baudrate" : "Selected CAN Baud Rate = " + fDetectedCANBaudrate.ToString()));
            if ( fCallback != null) { fCallback(fDetectedCANBaudrate); }
        }
        private void AcquireResources(TJBusAdapterType anAdapterType, string aDSName, TCANBaudRate aBaudrate)
        {
            TDebugUtilities.LogRecord(TAG, "Acquire resources");
            fActive = true;
            // ReleaseResources nulls both fields, so each run builds a fresh adapter and data
            // source.
            if (fAdapter == null)
            {
                fAdapter = TJBusAdapterFactory.Create(anAdapterType, TRequestMessageState.Block);
            }
            if (fDataSource == null)
            {
                fDataSource = TJBusDataSourceFactory.Create(anAdapterType, TJBusDataSourceType.Live, aDSName, TCANTransceiverState.Silent, aBaudrate);
                // DSCallback is registered before the initialization message is written, so data
                // arriving from then on is passed to the adapter.
                fDataSource.Start(DSCallback);
                fDataSource.WriteImmediate(fAdapter.Initialize(fDataSource.CANSilent, aBaudrate).GetData());
            }
        }
        private void ReleaseResources()
        {
            TDebugUtilities.LogRecord(TAG, "Release resources");
            if (fDataSource != null)
            {
                fDataSource.Stop();
                fDataSource.Dispose();
                fDataSource = null;
            }
            fAdapter = null;
            fActive = false;
        }
        /// <summary>
        /// Makes up to 8 polls, each collecting bus information with argument 100 and then asking
        /// the adapter for a status. Valid or Invalid returns at once. Mismatch re-applies the rate
        /// on odd polls 1, 3, 5 and 7. Otherwise the status from the last poll is returned. The
        /// finally block turns auto-detect off even on an early return or an exception.
        /// </summary>
        private TCANDetectionStatus GetDetectionStatus(TCANBaudRate aBaudrate)
        {
            TCANDetectionStatus lStatus = TCANDetectionStatus.NoCANTraffic;
            try
            {
                fAdapter.AutoDetect(true, aBaudrate);
                for (int lIndex = 0; lIndex < 8; lIndex++)
                {
                    fDataSource.CollectCANBusInformation(100);
                    lStatus = fAdapter.DetermineCANDetectionStatus(aBaudrate);
                    switch (lStatus)
                    {
                        case TCANDetectionStatus.BaudrateMismatch:
                            if (lIndex % 2 == 1)
                            {
                                TDebugUtilities.LogRecord(TAG, "GetDetectionStatus - CAN Baud rate mismatch. Attempt change again.");
                                fDataSource.CANBaudRate = aBaudrate;
                            }
                            break;
                        case TCANDetectionStatus.BaudrateInvalid:
                        case TCANDetectionStatus.BaudrateValid:
                            return lStatus;
                    }
                }
            }
            finally
            {
                fAdapter.AutoDetect(false, aBaudrate);
            }
            return lStatus;
        }
        /// <summary>
        /// Gives a fixed ascending order, and any value not listed maps to BRNone, which ends the
        /// search. For example, BR500 gives BR1000 and BR1000 gives BRNone.
        /// </summary>
        private static TCANBaudRate NextBaudrate(TCANBaudRate aBaudrate)
        {
            switch (aBaudrate)
            {
                case TCANBaudRate.BRNone:   return TCANBaudRate.BR125;
                case TCANBaudRate.BR125:    return TCANBaudRate.BR250;
                case TCANBaudRate.BR250:    return TCANBaudRate.BR500;
                case TCANBaudRate.BR500:    return TCANBaudRate.BR1000;
                case TCANBaudRate.BR1000:   return TCANBaudRate.BRNone;
            }
            return TCANBaudRate.BRNone;
        }
        private void DSCallback(byte[] bytes, bool processNow)
        {
            ProcessData(new TFCByteArray(bytes), processNow);
        }
        /// <summary>
        /// Feeds the chunk once, then calls with null until the adapter returns null, draining
        /// every response it can build from buffered data. The return value is always 0.
        /// </summary>
        private int ProcessData(TFCByteArray Data, Boolean processNow)
        {
            TJBusResponse lJBusResponse = fAdapter.ProcessData(Data, processNow);
            while (lJBusResponse != null)
            {
                lJBusResponse = fAdapter.ProcessData(null, processNow);
            }
            return 0;
        }
        public delegate void TCallback(TCANBaudRate aBaudrate);
    }
}
