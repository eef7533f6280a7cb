/*
 * Response data with a request identifier, state and application type.
 */
namespace GalleDor.Log
{
    public class JsonLogUploadResponse
    {
        public string requestId { get; set; }
        public string state { get; set; }

        public string applicationType { get; set; }
    }
}
