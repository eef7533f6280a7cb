using System.Globalization;

namespace GalleDor.GPS
{
    /// <summary>
    /// A fix from a $GPRMC sentence (recommended minimum data): UTC time and date, status, position,
    /// speed over ground and track angle. Only an active fix (status A) makes a record.
    /// </summary>
    public class TGPSRMCRecord
    {
        public const string SentenceType = "GPRMC";
        private const string StatusActive = "A";
        private const double MilesPerHourPerKnot = 1.150779448;

        public string Sentence;
        public string FixDate;          // ddmmyy as sent
        public DateTime FixDateTime;    // UTC
        public string Status;
        public double Latitude;         // degrees, north positive
        public double Longitude;        // degrees, east positive
        public double RawSpeed;         // knots
        public double Speed;            // miles per hour
        public double TrackAngle;       // degrees from true north

        /// <summary>
        /// The first $GPRMC sentence with a right checksum among the delimited sentences; null when there is
        /// none, when its fix is void or when its time, date or position cannot be read.
        /// </summary>
        public static TGPSRMCRecord Parse(string aSentences)
        {
            string lSentence;
            string[] lFields = TGPSUtilities.Fields(aSentences, SentenceType, out lSentence);
            if (lFields == null || lFields.Length < 10 || lFields[2] != StatusActive)
                return null;
            TGPSRMCRecord lRecord = new TGPSRMCRecord() { Sentence = lSentence, Status = lFields[2], FixDate = lFields[9] };
            if (!DateTime.TryParseExact(lFields[9] + lFields[1], "ddMMyyHHmmss.FFF", CultureInfo.InvariantCulture,
                                        DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out lRecord.FixDateTime)
                || !TGPSUtilities.TryParseCoordinate(lFields[3], lFields[4], out lRecord.Latitude, out _)
                || !TGPSUtilities.TryParseCoordinate(lFields[5], lFields[6], out lRecord.Longitude, out _))
                return null;
            lRecord.RawSpeed   = TGPSUtilities.Number(lFields[7]);
            lRecord.Speed      = lRecord.RawSpeed * MilesPerHourPerKnot;
            lRecord.TrackAngle = TGPSUtilities.Number(lFields[8]);
            return lRecord;
        }
    }
}
