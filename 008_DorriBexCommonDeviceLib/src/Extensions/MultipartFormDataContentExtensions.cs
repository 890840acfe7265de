/*
 * Fills a multipart form body: each entry of a name/value collection becomes a UTF-8 part named by
 * its key, and a file on disk becomes a binary part carrying its file name.
 */
using System.Text;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Specialized;

namespace DorriBex.Common.DeviceLib.Extensions
{
    public static class MultipartFormDataContentExtensions
    {
        public static void AddHeaders(this System.Net.Http.MultipartFormDataContent multipartFormDataContent
            , NameValueCollection headers)
        {
            if (headers == null) return;

            foreach (string key in headers.Keys)
            {
                // A key holding several values gives one part whose text is those values joined by
                // commas.
                var headerContent = new System.Net.Http.ByteArrayContent(Encoding.UTF8.GetBytes(headers[key]));
                multipartFormDataContent.Add(headerContent, key);
            }
        }

        public static Task AddFile(this System.Net.Http.MultipartFormDataContent multipartFormDataContent, string contentName
            , string filePath)
        {
            byte[] fileBytes = System.IO.File.ReadAllBytes(filePath);
            var fileContent = new System.Net.Http.ByteArrayContent(fileBytes);
            fileContent.Headers.Add("Content-Type", "application/octet-stream");
            multipartFormDataContent.Add(fileContent, contentName, Path.GetFileName(filePath));

            // The file is read whole and synchronously, so the returned task is already complete.
            return Task.CompletedTask;
        }
    }
}
