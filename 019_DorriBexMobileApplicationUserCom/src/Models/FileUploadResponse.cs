/*
 * Upload outcome holding a settable success flag and a settable Exception.
 */
using System;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Models
{
    public class FileUploadResponse
    {
        public bool Success { get; set; }

        public Exception Exception { get; set; }
    }
}
