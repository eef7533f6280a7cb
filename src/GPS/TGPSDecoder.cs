using Android.Locations;

using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.JBusDataClasses;
using GalleDor.USCulture;
using GalleDor.Utilities;

namespace GalleDor.GPS
{
    /// <summary>
    /// Turns a GPS update (delimited NMEA sentences) into the values of the GPS SPNs, those of PGN GalleDorGPS:
    /// each is decoded from the sentences, and those derived from successive fixes go through their
    /// additional-data record. Only the values that the sentences make available are given back.
    /// A location fix from the device is first written as the $GPRMC and $GPGGA sentences it amounts to.
    /// </summary>
    internal class TGPSDecoder
    {
        private const string TAG = "TGPSDecoder";
        private const double KnotsPerMeterPerSecond = 3600.0 / 1852.0;
        private const string FixQualityGPS = "1";

        private static readonly ushort[] fSPNs = Enum.GetValues<TJBusSPN>()
            .Where( anSPN => TOtherNetworkUtilities.DeterminePGN( (ushort)anSPN ) == TJBusPGN.PGNGalleDorGPS )
            .Select( anSPN => (ushort)anSPN ).Distinct().ToArray();

        private readonly Dictionary<ushort, TAdditionalData> fAdditionalData = new Dictionary<ushort, TAdditionalData>
        {
            { (ushort)TJBusSPN.SPNFCGPSLongitudinalAcceleration, new TGPSLongitudinalAccelerationRecord() },
            { (ushort)TJBusSPN.SPNFCGPSLateralAcceleration, new TGPSLateralAccelerationRecord() },
            { (ushort)TJBusSPN.SPNFCGPSGrade, new TGPSGradeRecord() },
            { (ushort)TJBusSPN.SPNFCGPSDistance, new TGPSDistanceRecord() },
            { (ushort)TJBusSPN.SPNFCGPSYawRate, new TGPSYawRateRecord() },
            { (ushort)TJBusSPN.SPNFCGPSDaylight, new TGPSDaylightRecord() },
            { (ushort)TJBusSPN.SPNFCGPSOdometer, new TGPSOdometerRecord( 0 ) },
        };

        public IList<TFCValue> Decode( string aSentences )
        {
            TFCByteArray aData = new TFCByteArray( aSentences ?? "" );
            List<TFCValue> aValues = new List<TFCValue>();
            lock ( fAdditionalData )
            {
                foreach ( ushort anSPN in fSPNs )
                {
                    TFCValue aValue = TOtherNetworkUtilities.DecodeSPNValue( TECUNetwork.Other, anSPN, aData );
                    if ( fAdditionalData.TryGetValue( anSPN, out TAdditionalData aRecord ) )
                    {
                        aValue = aRecord.CorrectSPNValue( aValue, TECUNetwork.Other );
                    }
                    if ( ! aValue.NotAvailable )
                    {
                        aValues.Add( aValue );
                    }
                }
            }
            if ( aValues.Count == 0 )
            {
                TDebugUtilities.LogRecord( TAG, "No fix in " + aSentences );
            }
            return aValues;
        }

        /// <summary>
        /// The $GPRMC and $GPGGA sentences of a location fix, one a line.
        /// </summary>
        public static string Sentences( Location aLocation )
        {
            DateTime aTime = DateTimeOffset.FromUnixTimeMilliseconds( aLocation.Time ).UtcDateTime;
            string aFixTime = USInfo.ToString( aTime, "HHmmss.ff" );
            string aPosition = Coordinate( aLocation.Latitude, "00", "N", "S" ) + "," + Coordinate( aLocation.Longitude, "000", "E", "W" );
            string aRMC = TGPSRMCRecord.SentenceType + "," + aFixTime + ",A," + aPosition + "," + USInfo.ToString( aLocation.Speed * KnotsPerMeterPerSecond, "0.###" )
                + "," + USInfo.ToString( aLocation.Bearing, "0.##" ) + "," + USInfo.ToString( aTime, "ddMMyy" ) + ",,";
            string aGGA = TGPSGGARecord.SentenceType + "," + aFixTime + "," + aPosition + "," + FixQualityGPS + ",,," + USInfo.ToString( aLocation.Altitude, "0.##" ) + ",M,,M,,";
            return TGPSUtilities.Sentence( aRMC ) + TJBusUtilities.NewLine + TGPSUtilities.Sentence( aGGA );
        }

        private static string Coordinate( double aDegrees, string aDegreesFormat, string aPositive, string aNegative )
        {
            double aValue = Math.Abs( aDegrees );
            double aWhole = Math.Floor( aValue );
            return USInfo.ToString( aWhole, aDegreesFormat ) + USInfo.ToString( ( aValue - aWhole ) * 60, "00.000000" ) + "," + ( aDegrees < 0 ? aNegative : aPositive );
        }
    }
}
