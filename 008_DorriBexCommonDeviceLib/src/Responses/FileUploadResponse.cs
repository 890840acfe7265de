/*
 * Carries the outcome of a file upload: a success flag and, optionally, the exception raised.
 */
namespace DorriBex.Common.DeviceLib.Responses
{
    public class FileUploadResponse
    {
        public bool Success { get; set; }
        public Exception? Exception { get; set; }
    }
}
