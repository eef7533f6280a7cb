namespace GalleDor.GPS
{
    /// <summary>
    /// A fix from a $GPGGA sentence (fix data): UTC time, position, fix quality, satellites in use,
    /// horizontal dilution and altitude. Fix quality 0 (no fix) makes no record.
    /// </summary>
    public class TGPSGGARecord
    {
        public const string SentenceType = "GPGGA";
        private const string QualityNoFix = "0";

        public string Sentence;
        public string FixTime;              // hhmmss.ss as sent
        public double Latitude;             // degrees, north positive
        public double Longitude;            // degrees, east positive
        public double RawLatitude;          // ddmm.mmmm as sent, south negative
        public double RawLongitude;         // dddmm.mmmm as sent, west negative
        public ushort FixQuality;
        public ushort NumberOfSatellites;
        public double HorizontalDilution;
        public double Altitude;             // meters above mean sea level
        public double Grade;                // degrees, set by the grade record

        /// <summary>
        /// The first $GPGGA sentence with a right checksum among the delimited sentences; null when there is
        /// none, when it has no fix or when its position cannot be read.
        /// </summary>
        public static TGPSGGARecord Parse(string aSentences)
        {
            string lSentence;
            string[] lFields = TGPSUtilities.Fields(aSentences, SentenceType, out lSentence);
            if (lFields == null || lFields.Length < 10 || lFields[6].Length == 0 || lFields[6] == QualityNoFix)
                return null;
            TGPSGGARecord lRecord = new TGPSGGARecord() { Sentence = lSentence, FixTime = lFields[1] };
            if (!TGPSUtilities.TryParseCoordinate(lFields[2], lFields[3], out lRecord.Latitude, out lRecord.RawLatitude)
                || !TGPSUtilities.TryParseCoordinate(lFields[4], lFields[5], out lRecord.Longitude, out lRecord.RawLongitude))
                return null;
            lRecord.FixQuality         = (ushort)TGPSUtilities.Number(lFields[6]);
            lRecord.NumberOfSatellites = (ushort)TGPSUtilities.Number(lFields[7]);
            lRecord.HorizontalDilution = TGPSUtilities.Number(lFields[8]);
            lRecord.Altitude           = TGPSUtilities.Number(lFields[9]);
            return lRecord;
        }
    }
}
