/*
 * Starts a sweep against a JBus service as soon as it is constructed, provided a timestamped
 * output file can be created in the recorder directory. Each request callback counts toward
 * progress and goes to the service, with one retry on failure. The filter callbacks turn off the
 * service's hardware message filter for the sweep and restore its filters afterwards, and
 * completion closes the file.
 */
using System.IO;

using GalleDor.JBusService;
using GalleDor.Enumerations;
using GalleDor.Threads;
using GalleDor.USCulture;
using GalleDor.FCDateTime;

namespace GalleDor.Utilities
{
    internal class TJBusServicePGNSweeper : TBasePGNSweeper
    {
        #region Attributes

        private TJBusService fJBusService;
        private FileStream fRawDataStream;
        private string fRawDataFileName;

        #endregion
        #region Construction

        internal TJBusServicePGNSweeper( TJBusService aJBusService,
                                         TScanType aScanType )
        {
            fJBusService = aJBusService;
            // The count is logged even when the file cannot be opened and no sweep starts.
            _ = TRecorder.RecordEventValue( "PGN Sweeper will scan " + USInfo.ToString( CountSweep( aScanType ) ) + " PGNs" );

            // Without the recorder directory no callbacks are set and no thread starts, so Running
            // stays false and FileName stays null.
            if ( OpenRawDataFile() )
            {
                Setup(
                    new TRequestCallback( RequestPGN ),
                    new TCompleteCallback( SweepComplete ),
                    new TBypassFilter( BypassFilter ),
                    new TEstablishFilter( EstablishFilter ) );

                PerformSweep( aScanType );
            }
        }

		#endregion
		#region File

		private bool OpenRawDataFile()
        {
            string aDir = TRecorder.RecorderDirectory;

            if ( Directory.Exists( aDir ) )
            {
                // The timestamp gives each sweep its own name; FileMode.CreateNew throws an
                // IOException rather than overwrite an existing file.
                string aSuffix = USInfo.ToString( TFCDateTime.FileNow, "_yyyyMMdd_HHmmss" ) + ".out";
                fRawDataFileName = aDir + "PGNSweeper" + aSuffix;
                fRawDataStream = new FileStream( fRawDataFileName, FileMode.CreateNew );

                return fRawDataStream != null;
            }

            return false;
        }

        #endregion
        #region Request

        private void RequestPGN( bool anIsJ1939, ushort aPGN, int aSleepInterval )
        {
            // Counted before the request is sent, so failed requests still advance PercentComplete
            // and IsComplete.
            fActualCount++;

            // One retry after aSleepInterval; a second failure is only logged, and the sweep goes
            // on.
            if ( !fJBusService.RequestPGN( anIsJ1939, aPGN ) )
            {
                TFCThread.Sleep( aSleepInterval );

				if ( !fJBusService.RequestPGN( anIsJ1939, aPGN ) )
                {
                    _ = TRecorder.RecordEventValue( "Unable to request PGN " + USInfo.ToString( aPGN ) + " " + TJBusPGNUtilities.PGNName( aPGN ) );
                }
            }
        }

        #endregion
        #region Complete

        private void SweepComplete()
        {
            // Running is already false when the base class calls this, so RawDataIntercept's test
            // no longer lets it write.
            fRawDataStream.Close();
        }

        #endregion
        #region Filter

        private void BypassFilter()
        {
            fJBusService.HWMessageFilter( false, false );
        }

        private void EstablishFilter()
        {
            fJBusService.ReestablishFilters();
        }

        #endregion
        #region Raw Data File

        private void RawDataIntercept( byte[] bytes )
        {
            if ( Running && fRawDataStream != null )
            {
                fRawDataStream.Write( bytes, 0, bytes.Length );
            }
        }

        public string FileName
        {
            get { return fRawDataFileName; }
        }
        #endregion
    }
}
