/*
 * Request data with an identifier, target URL, start and end dates, state and application type.
 */
namespace GalleDor.Log
{
    public class JsonLogUploadRequest
    {
        public string requestId { get; set; }
        public string url { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string state { get; set; }

        public string applicationType { get; set; }
    }
}
