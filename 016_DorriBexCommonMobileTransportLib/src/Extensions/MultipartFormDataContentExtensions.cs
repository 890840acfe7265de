/*
 * Adds parts to a multipart request body. Each header entry becomes a UTF-8 byte part named by its
 * key, and a file is read whole from disk into an octet-stream part named by its file name.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;

namespace DorriBex.Common.Mobile.TransportLib.Extensions;

public static class MultipartFormDataContentExtensions
{
    public static void AddHeaders(this MultipartFormDataContent multipartFormDataContent,
        NameValueCollection headers)
    {
        // A null collection adds nothing instead of failing.
        if (headers == null)
            return;

        foreach (string key in headers.Keys)
        {
            var content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(headers[key]));
            multipartFormDataContent.Add(content, key);
        }
    }

    /// <summary>
    /// https://stackoverflow.com/questions/12376003/how-to-send-multiple-files-contents-as-byte-array-with-multipart-formdata
    /// </summary>
    public static void AddFile(this MultipartFormDataContent multipartFormDataContent,
        string contentName, string filePath)
    {
        // The whole file is read into memory at once, so a missing path throws here before any
        // part is added.
        var fileContent = File.ReadAllBytes(filePath);

        var content = new ByteArrayContent(fileContent);
        content.Headers.Add("Content-Type", "application/octet-stream");
        multipartFormDataContent.Add(content, contentName, Path.GetFileName(filePath));
    }
}
