using System.Net.Http.Headers;
using System.Net.Http;
using System.Collections.Specialized;

namespace DorriBex.Common.Device.TransportLib.Extensions;

/// <summary>
/// Extensions to <see cref="MultipartFormDataContent"/>
/// </summary>
public static class MultipartFormDataContentExtensions
{
    /// <summary>
    /// Adds multipart objects from a name value collection
    /// </summary>
    /// <param name="multipartFormDataContent">The base object</param>
    /// <param name="headers">The name-value collection based headers</param>
    public static void AddHeaders(this MultipartFormDataContent multipartFormDataContent, NameValueCollection? headers)
    {
        // A null collection adds nothing rather than throwing, so callers may pass optional
        // headers directly.
        if (headers is null) return;

        foreach (var key in headers.Keys)
        {
            string? value = headers[(string)key];
            // Null values are skipped, so such keys produce no form part at all.
            if(value is null) continue;
            // Values are sent as raw UTF-8 bytes without a content type header of their own.
            ByteArrayContent content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(value));
            multipartFormDataContent.Add(content, (string)key);
        }
    }

    /// <summary>
    /// Adds a file
    /// </summary>
    /// <param name="multipartFormDataContent">The base object</param>
    /// <param name="contentName">The name of the content</param>
    /// <param name="filePath"></param>
    public static void AddFile(this MultipartFormDataContent multipartFormDataContent, string contentName, string filePath)
    {
        // The whole file is loaded into memory, so very large files cost their full size in bytes.
        var fileContent = File.ReadAllBytes(filePath);
        ByteArrayContent byteArrayContent = new ByteArrayContent(fileContent);
        byteArrayContent.Headers.Add("Content-Type", "application/octet-stream");
        // Only the file name is sent as the part's filename, keeping the local directory path out
        // of the upload.
        multipartFormDataContent.Add(byteArrayContent, contentName, Path.GetFileName(filePath));
    }
}
