/*
 * Defines IBB packet tag names and joins them into slash-separated paths at compile time.
 */
namespace GalleDor.DrumRotation.IBB
{
    public static class TIBBHeaderTags
    {
        public const string PacketTag = "Packet";
        public const string DsMainTag = "DsMain";
        public const string RequestTag = "Request";
        public const string AnswerTag = "Answer";
        public const string CommandTag = "Command";
        public const string RequestIDTag = "RequestID";
        public const string UnknownTag = "Unknown";
        public const string PathSeparator = "/";
        /// <summary>
        /// Evaluates to /Packet/DsMain, and every other path extends it.
        /// </summary>
        public const string HeaderPath = PathSeparator + PacketTag + PathSeparator + DsMainTag;
        public const string RequestPath = HeaderPath + PathSeparator + RequestTag;
        public const string AnswerPath = HeaderPath + PathSeparator + AnswerTag;
        /// <summary>
        /// Command and RequestID sit under the answer path, giving /Packet/DsMain/Answer/Command
        /// and /Packet/DsMain/Answer/RequestID; no request-side variants are defined.
        /// </summary>
        public const string CommandPath = AnswerPath + PathSeparator + CommandTag;
        public const string RequestIDPath = AnswerPath + PathSeparator + RequestIDTag;
    }
}
