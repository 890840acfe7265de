/*
 * Reports whether a file upload succeeded and holds the exception, if any.
 */
using System;

namespace DorriBex.Mobile.CommonLib.Abstractions.Results
{
    public class FileUploadResult
    {
        public bool Success { get; set; }

        public Exception Exception { get; set; }
    }
}
