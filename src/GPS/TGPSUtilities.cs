using System.Globalization;
using System.Text;

using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.USCulture;
using GalleDor.Utilities;

namespace GalleDor.GPS
{
    /// <summary>
    /// Reads NMEA sentences ($GPRMC, $GPGGA) into the GPS SPN values, and the quantities derived from two
    /// successive fixes. Distances are in feet, altitudes in meters, speeds in miles per hour,
    /// accelerations in meters per second squared and the yaw rate in radians per second (as SAE J1939).
    /// </summary>
    public static class TGPSUtilities
    {
        private const char SentenceStart = '$';
        private const char ChecksumStart = '*';
        private const char FieldSeparator = ',';
        private const double EarthRadiusInMeters = 6371008.8;

        public static string ChangeToString(TFCByteArray aData)
        {
            return Encoding.Latin1.GetString(aData.GetData());
        }

        /// <summary>
        /// The value of a GPS SPN in the delimited sentences; not available when the sentence it comes from is
        /// missing, has a wrong checksum or carries no fix. The SPNs that additional-data records derive from
        /// successive fixes hold the fix's record.
        /// </summary>
        public static TFCValue DecodeGPS(ushort aSPN, string aValue)
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNFCGPSGGA:
                case TJBusSPN.SPNFCGPSFixTime:
                case TJBusSPN.SPNFCGPSRawLatitude:
                case TJBusSPN.SPNFCGPSRawLongitude:
                case TJBusSPN.SPNFCGPSRawAltitude:
                case TJBusSPN.SPNFCGPSFixQuality:
                case TJBusSPN.SPNFCGPSNumberOfSatellites:
                case TJBusSPN.SPNGCGPSHorizontalDilution:
                case TJBusSPN.SPNFCGPSAltitude:
                case TJBusSPN.SPNFCGPSGrade:
                    return DecodeGGA(aSPN, TGPSGGARecord.Parse(aValue));
                default:
                    return DecodeRMC(aSPN, TGPSRMCRecord.Parse(aValue));
            }
        }

        private static TFCValue DecodeGGA(ushort aSPN, TGPSGGARecord aRecord)
        {
            if (aRecord == null)
                return new TFCValue(aSPN);
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNFCGPSGGA:
                    return new TFCValue(aSPN, new TFCVARIANT(aRecord.Sentence));
                case TJBusSPN.SPNFCGPSFixTime:
                    return new TFCValue(aSPN, new TFCVARIANT(aRecord.FixTime));
                case TJBusSPN.SPNFCGPSRawLatitude:
                    return new TFCValue(aSPN, aRecord.RawLatitude, false);
                case TJBusSPN.SPNFCGPSRawLongitude:
                    return new TFCValue(aSPN, aRecord.RawLongitude, false);
                case TJBusSPN.SPNFCGPSRawAltitude:
                    return new TFCValue(aSPN, aRecord.Altitude, false);
                case TJBusSPN.SPNFCGPSFixQuality:
                    return new TFCValue(aSPN, aRecord.FixQuality);
                case TJBusSPN.SPNFCGPSNumberOfSatellites:
                    return new TFCValue(aSPN, aRecord.NumberOfSatellites);
                case TJBusSPN.SPNGCGPSHorizontalDilution:
                    return new TFCValue(aSPN, aRecord.HorizontalDilution, false);
                case TJBusSPN.SPNFCGPSAltitude:
                    return new TFCValue(aSPN, aRecord.Altitude * TJBusUtilities.FeetPerMeter, false);
                default:
                    return new TFCValue(aSPN, new TFCVARIANT(TFCType.Object) { vObject = aRecord });
            }
        }

        private static TFCValue DecodeRMC(ushort aSPN, TGPSRMCRecord aRecord)
        {
            if (aRecord == null)
                return new TFCValue(aSPN);
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNFCGPSRMC:
                    return new TFCValue(aSPN, new TFCVARIANT(aRecord.Sentence));
                case TJBusSPN.SPNFCGPSFixDate:
                    return new TFCValue(aSPN, new TFCVARIANT(aRecord.FixDate));
                case TJBusSPN.SPNFCGPSFixDateTime:
                    return new TFCValue(aSPN, new TFCVARIANT(TFCDateTime.StandardDateTimeFormat(aRecord.FixDateTime)));
                case TJBusSPN.SPNFCGPSStatus:
                    return new TFCValue(aSPN, new TFCVARIANT(aRecord.Status));
                case TJBusSPN.SPNFCGPSRawSpeed:
                    return new TFCValue(aSPN, aRecord.RawSpeed, false);
                case TJBusSPN.SPNFCGPSTrackAngle:
                    return new TFCValue(aSPN, aRecord.TrackAngle, false);
                case TJBusSPN.SPNFCGPSLatitude:
                    return new TFCValue(aSPN, aRecord.Latitude, false);
                case TJBusSPN.SPNFCGPSLongitude:
                    return new TFCValue(aSPN, aRecord.Longitude, false);
                case TJBusSPN.SPNFCGPSSpeed:
                    return new TFCValue(aSPN, aRecord.Speed, false);
                default:
                    return new TFCValue(aSPN, new TFCVARIANT(TFCType.Object) { vObject = aRecord });
            }
        }

        #region Sentences

        /// <summary>
        /// The fields of the first sentence of this type (e.g. "GPRMC") whose checksum is right, among sentences
        /// that each begin with '$' and end with '*' and two hexadecimal digits, whatever delimits them.
        /// </summary>
        internal static string[] Fields(string aSentences, string aType, out string aSentence)
        {
            aSentence = null;
            foreach (string lPart in aSentences.Split(SentenceStart))
            {
                int lEnd = lPart.IndexOf(ChecksumStart);
                if (lEnd < 0 || lEnd + 3 > lPart.Length || !lPart.StartsWith(aType + FieldSeparator))
                    continue;
                string lBody = lPart.Substring(0, lEnd);
                if (!byte.TryParse(lPart.AsSpan(lEnd + 1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out byte lChecksum)
                    || lChecksum != Checksum(lBody))
                    continue;
                aSentence = SentenceStart + lPart.Substring(0, lEnd + 3);
                return lBody.Split(FieldSeparator);
            }
            return null;
        }

        /// <summary>
        /// The sentence with this body: '$', the body, '*' and the checksum.
        /// </summary>
        internal static string Sentence(string aBody)
        {
            return SentenceStart + aBody + ChecksumStart + Checksum(aBody).ToString("X2");
        }

        /// <summary>
        /// The exclusive or of the characters between '$' and '*'.
        /// </summary>
        private static byte Checksum(string aBody)
        {
            byte lChecksum = 0;
            foreach (char lChar in aBody)
                lChecksum ^= (byte)lChar;
            return lChecksum;
        }

        /// <summary>
        /// A latitude (ddmm.mmmm) or longitude (dddmm.mmmm) and its hemisphere (N, S, E, W): in degrees and as
        /// sent, both negative to the south and west.
        /// </summary>
        internal static bool TryParseCoordinate(string aValue, string aHemisphere, out double aDegrees, out double aRaw)
        {
            aDegrees = aRaw = 0;
            if (aHemisphere.Length != 1 || !"NSEW".Contains(aHemisphere) || !USInfo.TryParseDouble(aValue, out aRaw))
                return false;
            double lDegrees = Math.Floor(aRaw / 100);
            aDegrees = lDegrees + (aRaw - lDegrees * 100) / 60;
            if (aHemisphere == "S" || aHemisphere == "W")
            {
                aDegrees = -aDegrees;
                aRaw     = -aRaw;
            }
            return true;
        }

        /// <summary>
        /// A numeric field; 0 when the field is empty.
        /// </summary>
        internal static double Number(string aValue)
        {
            return USInfo.TryParseDouble(aValue, out double lValue) ? lValue : 0;
        }

        #endregion

        #region Derived from successive fixes

        private static double Seconds(TGPSRMCRecord aPrevious, TGPSRMCRecord aCurrent)
        {
            return aPrevious == null ? 0 : (aCurrent.FixDateTime - aPrevious.FixDateTime).TotalSeconds;
        }

        private static double Distance(double aLatitude1, double aLongitude1, double aLatitude2, double aLongitude2)
        {
            double lHalfLatitude  = Math.Sin(TSolar.Radians(aLatitude2 - aLatitude1) / 2);
            double lHalfLongitude = Math.Sin(TSolar.Radians(aLongitude2 - aLongitude1) / 2);
            double lA = lHalfLatitude * lHalfLatitude + Math.Cos(TSolar.Radians(aLatitude1)) * Math.Cos(TSolar.Radians(aLatitude2)) * lHalfLongitude * lHalfLongitude;
            return 2 * EarthRadiusInMeters * Math.Asin(Math.Min(1, Math.Sqrt(lA))) * TJBusUtilities.FeetPerMeter;
        }

        /// <summary>
        /// The great circle distance between the fixes, in feet; 0 without a previous fix.
        /// </summary>
        public static double Distance(TGPSRMCRecord aPrevious, TGPSRMCRecord aCurrent)
        {
            return aPrevious == null ? 0 : Distance(aPrevious.Latitude, aPrevious.Longitude, aCurrent.Latitude, aCurrent.Longitude);
        }

        public static double Distance(TGPSGGARecord aPrevious, TGPSGGARecord aCurrent)
        {
            return aPrevious == null ? 0 : Distance(aPrevious.Latitude, aPrevious.Longitude, aCurrent.Latitude, aCurrent.Longitude);
        }

        /// <summary>
        /// The rise in altitude between the fixes, in meters; 0 without a previous fix.
        /// </summary>
        public static double AltitudeChange(TGPSGGARecord aPrevious, TGPSGGARecord aCurrent)
        {
            return aPrevious == null ? 0 : aCurrent.Altitude - aPrevious.Altitude;
        }

        /// <summary>
        /// The road grade in degrees from a rise in meters over a distance in feet; the previous grade when
        /// the vehicle has not moved.
        /// </summary>
        public static double Grade(double anAltitudeChange, double aDistance, double aPreviousGrade)
        {
            if (aDistance <= 0)
                return aPreviousGrade;
            return TSolar.Degrees(Math.Atan2(anAltitudeChange, aDistance / TJBusUtilities.FeetPerMeter));
        }

        /// <summary>
        /// The change of speed over the time between the fixes, in m/s²; 0 without a previous, earlier fix.
        /// </summary>
        public static double LongitudinalAcceleration(TGPSRMCRecord aPrevious, TGPSRMCRecord aCurrent)
        {
            double lSeconds = Seconds(aPrevious, aCurrent);
            if (lSeconds <= 0)
                return 0;
            return (aCurrent.Speed - aPrevious.Speed) / TJBusUtilities.MeterperSecondtoMPH / lSeconds;
        }

        /// <summary>
        /// The turn of the track over the time between the fixes, in rad/s, clockwise positive; 0 without a
        /// previous, earlier fix.
        /// </summary>
        public static double YawRate(TGPSRMCRecord aPrevious, TGPSRMCRecord aCurrent)
        {
            double lSeconds = Seconds(aPrevious, aCurrent);
            if (lSeconds <= 0)
                return 0;
            double lTurn = (aCurrent.TrackAngle - aPrevious.TrackAngle + 540) % 360 - 180;
            return TSolar.Radians(lTurn) / lSeconds;
        }

        /// <summary>
        /// The centripetal acceleration of the turn between the fixes (mean speed times yaw rate), in m/s²,
        /// to the right positive.
        /// </summary>
        public static double LateralAcceleration(TGPSRMCRecord aPrevious, TGPSRMCRecord aCurrent)
        {
            if (aPrevious == null)
                return 0;
            double lSpeed = (aPrevious.Speed + aCurrent.Speed) / 2 / TJBusUtilities.MeterperSecondtoMPH;
            return lSpeed * YawRate(aPrevious, aCurrent);
        }

        #endregion
    }
}
