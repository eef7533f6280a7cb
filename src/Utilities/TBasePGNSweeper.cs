/*
 * Drives a timed sweep that sends one request per parameter group or parameter number across a
 * chosen range, on a background thread. A subclass calls Setup with four callbacks and then
 * PerformSweep. The thread bypasses the filters, walks the ranges picked by the scan type through
 * the request callback, restores the filters and finally calls the completion callback. Halt tells
 * the loops to stop, and WaitHalt polls until the thread reports it is done. Progress figures
 * compare the requests the subclass tallies in fActualCount with the total CountSweep predicts for
 * the scan type.
 */
using GalleDor.JBusService;
using GalleDor.Threads;
using GalleDor.USCulture;
using GalleDor.FCDateTime;
using GalleDor.Enumerations;

namespace GalleDor.Utilities
{
    public class TBasePGNSweeper
    {
        #region Constants

        /// <summary>
        /// Passed to every request callback and waited after every request, so each request adds
        /// this pause to the scan time; a sweep of All makes 4591 requests.
        /// </summary>
        private const int fScanInterval = 100;

        #endregion
        #region Callbacks

        /// <summary>
        /// aSleepTime always receives fScanInterval; is1939 is false only for the J1708 parameter
        /// sweep.
        /// </summary>
        public delegate void TRequestCallback( bool is1939, ushort aPGN, int aSleepTime );
		public delegate void TCompleteCallback();
        public delegate void TBypassFilter();
        public delegate void TEstablishFilter();

        #endregion
        #region Enumerations

        public enum TScanType { All, Common, J1939, J1939Broadcast, J1939NonBroadcast, J1708 };

        #endregion
        #region Attributes

        private long fStarted;
        private long fFinished;
        /// <summary>
        /// Halt sets fHalt from the caller's thread, and the sweep loops read it. The sweep thread
        /// clears fHalted at the start and sets it at the end, and Running reports its inverse.
        /// Both start true, so a new instance is not Running.
        /// </summary>
        private bool fHalt = true;
        private bool fHalted = true;
	    /// <summary>
	    /// IsComplete compares these two counts; -1 keeps a fresh instance from counting as
	    /// complete. The base class never changes fActualCount; subclasses raise it.
	    /// </summary>
	    protected int fExpectedCount = -1;
        protected int fActualCount;
        private TScanType fScan;

        #endregion
	    #region Callbacks

        private TRequestCallback fRequestCallback;
        private TCompleteCallback fCompleteCallback;
        private TBypassFilter fBypassFilter;
        private TEstablishFilter fEstablishFilter;

        #endregion
        #region Public

        /// <summary>
        /// Must run before PerformSweep, because SweepBuses calls the bypass, establish and request
        /// delegates directly; only the completion delegate is tested for null.
        /// </summary>
        public void Setup( TRequestCallback aRequestCallback,
                           TCompleteCallback aCompleteCallback,
                           TBypassFilter aBypassFilter,
                           TEstablishFilter anEstablishFilter )
        {
            fRequestCallback = aRequestCallback;
            fCompleteCallback = aCompleteCallback;
            fBypassFilter = aBypassFilter;
            fEstablishFilter = anEstablishFilter;
        }

        /// <summary>
        /// The flags and expected count are set before the thread starts, so Running is already
        /// true when this returns. fActualCount is left as it is.
        /// </summary>
        protected virtual void PerformSweep( TScanType aScanType )
        {
            fScan = aScanType;
            
            fHalt = false;
            fHalted = false;
            fExpectedCount = CountSweep( fScan );

            TFCBackgroundThread aSweeper;

            aSweeper = new(
                "TPGNSweeper.SweepBuses",
                new TFCThreadStart( SweepBuses ) );

            aSweeper.Start();
        }

        #endregion
        #region Private

        private void SweepBuses()
        {
            // These timestamps feed Duration; fFinished stays 0 until the sweep ends.
            fStarted = TFCDateTime.Ticks;
            fFinished = 0;
            _ = TRecorder.RecordEventValue( "PGNSweeper starts for " + fScan.ToString() );

            // The bypass stays on for every range and also through the final 1000 pause, because
            // fEstablishFilter only runs after that pause.
            fBypassFilter();
            TFCThread.Sleep( fScanInterval );

            // Each case runs the same ranges that CountSweep counts for it. For example, Common
            // runs 512 PIDs, 239 PDU1 and 768 common PDU2 requests, 1519 in all.
            switch ( fScan )
            {
                case TScanType.J1708:

                    SweepPID();

                    break;

                case TScanType.J1939NonBroadcast:

                    SweepPDU1();

                    break;

                case TScanType.J1939Broadcast:

                    SweepPDU2();

                    break;

                case TScanType.J1939:

                    SweepPDU1();
                    SweepPDU2();

                    break;

                case TScanType.Common:

                    SweepPID();
                    SweepPDU1();
                    SweepCommonPDU2();

                    break;

                case TScanType.All:

                    SweepPID();
                    SweepPDU1();
                    SweepPDU2();

                    break;
            }

            TFCThread.Sleep( 1000 );
            fEstablishFilter();

            // fHalted is set before the completion callback, so Running is already false inside
            // it. A halted sweep also ends here, because each later range loop breaks on its first
            // check of fHalt.
            fFinished = TFCDateTime.Ticks;
            fHalted = true;
			_ = TRecorder.RecordEventValue( "PGNSweeper ends for " + fScan.ToString() + ". Scan time of " + USInfo.ToString( TFCDateTime.Elapsed( fStarted ) ) + " mSec" );

			if ( fCompleteCallback != null )
			{
				fCompleteCallback();
			}
		}

        /// <summary>
        /// Gives the number of request callbacks an unhalted sweep of that type makes, which is
        /// what lets PercentComplete reach 1; an unknown type gives 0. Each count must match the
        /// bounds of its sweep loop.
        /// </summary>
        public static int CountSweep( TScanType aScanType )
        {
            switch ( aScanType )
            {
                case TScanType.J1708:

                    return CountPID();

                case TScanType.J1939NonBroadcast:

                    return CountPDU1();

                case TScanType.J1939Broadcast:

                    return CountPDU2();

                case TScanType.J1939:

                    return CountPDU1() + CountPDU2();

                case TScanType.Common:

                    return CountPID() + CountPDU1() + CountCommonPDU2();

                case TScanType.All:

                    return CountPID() + CountPDU1() + CountPDU2();

                default:

                    return 0;
            }
        }

        private static int CountPDU1()
        {
            // 0x00 to 0xee00 in steps of 0x100 is 0xef = 239 values.
            return 239;
        }

        private void SweepPDU1()
        {
            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1939 PDU1 begins." );

            // Stepping by 0x100 keeps the low byte of every PDU1 request at zero.
            for ( ushort aPGN = 0x00; aPGN < 0xef00; aPGN += 0x100 )
            {
                if ( fHalt )
                {
                    break;
                }

                fRequestCallback( true, aPGN, fScanInterval );
                TJBusUtilities.Sleep( fScanInterval );
            }

            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1939 PDU1 ends." );
        }

        private static int CountPDU2()
        {
            // 0xf000 through 0xfeff is 0xf00 = 3840 values.
            return 3840;
        }

        private void SweepPDU2()
        {
            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1939 PDU2 begins." );

            for ( ushort aPGN = 0xf000; aPGN < 0xff00; aPGN++ )
            {
                if ( fHalt )
                {
                    break;
                }

                fRequestCallback( true, aPGN, fScanInterval );

                if ( ( aPGN % 0xff ) == 0 )
                {
                    _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1939 PDU2 " + USInfo.ToString( aPGN, "X4" ) );
                }

                TJBusUtilities.Sleep( fScanInterval );
            }

            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1939 PDU2 ends." );
        }

        private static int CountCommonPDU2()
        {
            // 256 values from 0xf000 to 0xf0ff plus 512 values from 0xfd00 to 0xfeff.
            return 768;
        }

        private void SweepCommonPDU2()
        {
            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1939 Common PDU2begins." );

            for ( ushort aPGN = 0xf000; aPGN < 0xf100; aPGN++ )
            {
                if ( fHalt )
                {
                    break;
                }

                fRequestCallback( true, aPGN, fScanInterval );
                TJBusUtilities.Sleep( fScanInterval );
            }

            // A halt breaks only the loop it occurs in; this second loop then exits on its first
            // check, before it makes any request.
            for ( ushort aPGN = 0xfd00; aPGN < 0xff00; aPGN++ )
            {
                if ( fHalt )
                {
                    break;
                }

                fRequestCallback( true, aPGN, fScanInterval );
                TJBusUtilities.Sleep( fScanInterval );
            }

            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1939 Common PDU2 ends." );
        }

        private static int CountPID()
        {
            // 0x200 = 512, the same count as SweepPID's loop from 0 to 0x1ff.
            return 0x200;
        }

        private void SweepPID()
        {
            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1708 PIDs begins." );

            for ( ushort aPGN = 0x00; aPGN < 0x200; aPGN++ )
            {
                if ( fHalt )
                {
                    break;
                }

                fRequestCallback( false, aPGN, fScanInterval );
                TJBusUtilities.Sleep( fScanInterval );
            }

            _ = TRecorder.RecordEventValue( "PGNSweeper Sweep J1708 PIDs ends." );
        }

        public bool Running
        {
            get { return !fHalted; }
        }

        public void Halt()
        {
            fHalt = true;
        }

        /// <summary>
        /// Blocks until the sweep thread sets fHalted, polling every fScanInterval. The wait can
        /// cover the current request, the final 1000 pause and the filter restore. Returns at once
        /// when no sweep is running.
        /// </summary>
        public void WaitHalt()
        {
            if ( Running )
            {
                Halt();
            }

            while ( Running )
            {
                TFCThread.Sleep( fScanInterval );
            }
        }

        public bool IsComplete
        {
            get { return fActualCount == fExpectedCount; }
        }

        /// <summary>
        /// A fraction from 0 to 1, not a percentage: 1000 of 4591 requests gives about 0.218.
        /// </summary>
        public double PercentComplete
        {
            get { return ( fExpectedCount != 0 ) ? ( ( double ) fActualCount / ( double ) fExpectedCount ) : 0; }
        }

        /// <summary>
        /// Uses the stored start and finish only when the counts match; otherwise it measures from
        /// fStarted to now, and that includes a sweep that was halted.
        /// </summary>
        public long Duration
        {
            get { return IsComplete ? ( fFinished - fStarted ) : TFCDateTime.Elapsed( fStarted ); }
        }

        /// <summary>
        /// Extrapolates from the pace so far: 0.25 done after 10000 gives 0.75 × 10000 / 0.25 =
        /// 30000. When no request has been made yet it returns long.MaxValue, so nothing is divided
        /// by zero.
        /// </summary>
        public long Remaining
        {
            get
            {
                if ( IsComplete )
                {
                    return 0;
                }

                double aPercentComplete = PercentComplete;
                double aDuration = Duration;

                return ( fActualCount == fExpectedCount )
                    ? 0
                    : ( fActualCount == 0 )
                        ? long.MaxValue
                        : ( long ) ( ( ( 1 - aPercentComplete ) * aDuration ) / aPercentComplete );
            }
        }
        #endregion
    }
}
