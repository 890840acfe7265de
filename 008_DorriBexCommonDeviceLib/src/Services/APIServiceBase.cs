/*
 * Base for device services that call a cloud host over HTTP. It posts JSON request messages and
 * reads back typed responses, uploads multipart log files to a separate log host, and offers a TLS
 * certificate validation callback. Subclasses supply the two host addresses and may override the
 * proxy and the signing pair. PostAsync serializes the request, may add a signature header, writes
 * the body, then reads the reply, may verify it, and deserializes it. Both call paths log or
 * capture failures and return them as a result status instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Responses;
using DorriBex.Common.TransportLib.Enumerations;
using DorriBex.Common.TransportLib.Messages;
using DorriBex.Common.TransportLib.Model;
using DorriBex.Common.TransportLib.Serialization;


namespace DorriBex.Common.DeviceLib.Services
{
    public abstract class APIServiceBase : IDisposable
    {
        protected readonly ILogger _logger;

        /// <summary>
        /// Base address that PostAsync puts in front of each endpoint, by plain string
        /// concatenation.
        /// </summary>
        protected abstract string CloudHost { get; }
        /// <summary>
        /// Base address for UploadFileAsync. It is also joined to the endpoint by concatenation, so
        /// the separator must sit in one of the two parts.
        /// </summary>
        protected abstract string LogHost { get; }
        /// <summary>
        /// Null by default, which leaves the default proxy handling of both HTTP paths unchanged.
        /// </summary>
        protected virtual IWebProxy Proxy => null;

        protected APIServiceBase(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// By default this returns a null signature and an empty header name. A signed PostAsync
        /// then adds no request header and reads the response signature from an empty header name.
        /// </summary>
        protected virtual string SignCreate(string data, out string headerName)
        {
            headerName = "";
            return null;
        }

        /// <summary>
        /// By default this accepts any response. Signed calls fail on signature grounds only when a
        /// subclass overrides it.
        /// </summary>
        protected virtual bool SignVerify(string data, string sign)
        {
            return true;
        }

        /// <summary>
        /// A chain problem alone does not reject the certificate. It leads to a stricter rebuild of
        /// the chain with online revocation checks.
        /// </summary>
        public bool MyRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            bool isOk = true;
            // Any error other than a chain error, such as a name mismatch or a missing
            // certificate, is rejected at once.
            if ((sslPolicyErrors & ~SslPolicyErrors.RemoteCertificateChainErrors) != SslPolicyErrors.None)
            {
                return false;
            }
            // If there are errors in the certificate chain, look at each error to determine the cause.
            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                // Each chain status other than an unknown revocation state triggers a rebuild. The
                // first rebuild that fails rejects the certificate. If every status is
                // RevocationStatusUnknown, or the list is empty, the certificate is accepted.
                foreach (var status in chain.ChainStatus)
                {
                    if (status.Status == X509ChainStatusFlags.RevocationStatusUnknown)
                    {
                        continue;
                    }
                    // Checks revocation for every certificate in the chain, online, with up to a
                    // one-minute URL fetch. Unknown revocation results for end, CA and root
                    // certificates are ignored.
                    chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                    chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
                    chain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown
                        | X509VerificationFlags.IgnoreEndRevocationUnknown
                        | X509VerificationFlags.IgnoreRootRevocationUnknown;
                    bool chainIsValid = chain.Build((X509Certificate2)certificate);
                    if (!chainIsValid)
                    {
                        isOk = false;
                        break;
                    }
                }
            }

            return isOk;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Sends the file at filePath as a multipart POST to LogHost plus endPoint, with the
        /// caller's headers added. Failures are caught and returned in the response object.
        /// </summary>
        protected async Task<FileUploadResponse> UploadFileAsync(string endPoint, string filePath, IDictionary<string, string> headers)
        {
            try
            {
                var uri = LogHost + endPoint;
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
                // Turns off the Expect: 100-continue handshake so the body is sent without waiting
                // for an interim reply.
                requestMessage.Headers.ExpectContinue = false;
                foreach (var header in headers)
                {
                    requestMessage.Headers.Add(header.Key, header.Value);
                }

                // The boundary is made from the current tick count in hex, giving a per-call value
                // such as dashes followed by a 15-digit hex number.
                var boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");

                var multiPartContent = new MultipartFormDataContent(boundary);
                // The file goes in through the AddFile extension, under the form field name
                // LogFile.
                await multiPartContent.AddFile("LogFile", filePath);
                requestMessage.Content = multiPartContent;

                // A new handler is created for each upload. Disposing the HttpClient below also
                // releases this handler.
                var handler = new HttpClientHandler();
                if (this.Proxy != null && handler.Proxy == null)
                {
                    handler.Proxy = this.Proxy;
                    handler.UseProxy = true;
                }

                using (var httpClient = new HttpClient(handler))
                {
                    var response = await httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseContentRead, System.Threading.CancellationToken.None);
                    // Only an exact 200 counts as success. A 201 or 204 also throws here and is
                    // reported as a failure.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception($"File upload failed with status: {response.StatusCode}");
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception is returned to the caller instead of thrown, including a missing
                // file, a network error or a non-200 status.
                return new FileUploadResponse() { Success = false, Exception = e };
            }

            return new FileUploadResponse() { Success = true };
        }

        /// <summary>
        /// Unsigned form of PostAsync.
        /// </summary>
        public Task<HttpCallResult<R>> PostAsync<R, T>(string endPoint, T requestData, int timeoutMS, IDictionary<string, string> headers)
            where R : ResponseMessageBase
            where T : RequestMessageBase
        {
            return this.PostAsync<R, T>(endPoint, requestData, timeoutMS, headers, false);
        }

        /// <summary>
        /// Runs in three phases: create the request, write the body, read the response. Each phase
        /// has its own log message on failure. Every failure returns UnknownError, except an HTTP
        /// 401, which returns Unauthorized.
        /// </summary>
        public async Task<HttpCallResult<R>> PostAsync<R, T>(string endPoint, T requestData, int timeoutMS, IDictionary<string, string> headers, bool sign)
            where R : ResponseMessageBase
            where T : RequestMessageBase
        {
            var url = CloudHost + endPoint;
            HttpWebRequest httpWebRequest;
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                // Zero keeps the default timeouts. For example, 5000 sets both the
                // connect/response timeout and the stream read/write timeout to five seconds.
                if (timeoutMS != 0)
                {
                    httpWebRequest.Timeout = timeoutMS;
                    httpWebRequest.ReadWriteTimeout = timeoutMS;
                }
                if (this.Proxy != null)
                {
                    httpWebRequest.Proxy = this.Proxy;
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Error creating a new HttpWebRequest {Url}", url);
                return new HttpCallResult<R>(HttpCallResultEnum.UnknownError);
            }
            string signHeaderName = "";
            try
            {
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                foreach (var header in headers)
                {
                    httpWebRequest.Headers[header.Key] = header.Value;
                }

                // The body is whatever CustomSerialization produces for the request. The same text
                // is signed, so signing must happen before the write.
                var customSerialization = new CustomSerialization();
                var data = customSerialization.SerializeObject(requestData);

                if (sign)
                {
                    // signHeaderName is set here and reused when the response is read, so the
                    // reply signature is taken from the same header name.
                    var signature = this.SignCreate(data, out signHeaderName);
                    if (!string.IsNullOrEmpty(signature))
                    {
                        httpWebRequest.Headers[signHeaderName] = signature;
                    }
                }

                using (var requestStream = await httpWebRequest.GetRequestStreamAsync())
                {
                    using (var streamWriter = new StreamWriter(requestStream))
                    {
                        streamWriter.Write(data);
                    }
                    await requestStream.FlushAsync();
                    requestStream.Close();
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "PostAsync error with RequestStream {Url}", url);
                return new HttpCallResult<R>(HttpCallResultEnum.UnknownError);
            }


            try
            {
                using (var response = await httpWebRequest.GetResponseAsync())
                {
                    try
                    {
                        string responseString;
                        using (var reader = new StreamReader(response.GetResponseStream() ?? throw new InvalidOperationException()))
                        {
                            responseString = await reader.ReadToEndAsync();
                        }

                        // Verification runs on the raw response text, before deserialization.
                        if (sign)
                        {
                            var responseSignature = response.Headers[signHeaderName];
                            if (!this.SignVerify(responseString, responseSignature))
                            {
                                _logger.LogError("PostAsync Invalid Signature {Url}", url);
                                return new HttpCallResult<R>(HttpCallResultEnum.UnknownError);
                            }
                        }
                        var customSerialization = new CustomSerialization();
                        var responseMessage = customSerialization.DeserializeObject<R>(responseString);
                        return new HttpCallResult<R>(responseMessage);
                    }
                    catch (Exception exception)
                    {
                        _logger.LogError(exception, "PostAsync error with ResponseStream {Url}", url);
                        return new HttpCallResult<R>(HttpCallResultEnum.UnknownError);
                    }
                }
            }
            catch (WebException webException)
            {
                // A non-success status surfaces as a WebException. Its Response, if present,
                // carries the status code.
                var response = webException.Response as HttpWebResponse;
                var isUnauthorized = response != null && response.StatusCode == HttpStatusCode.Unauthorized;
                // The error response is disposed before returning, so its connection is released
                // whichever status is returned.
                webException.Response?.Dispose();
                if (isUnauthorized)
                {
                    _logger.LogError("PostAsync WebException with Response {Url} (401) Unauthorized", url);
                    return new HttpCallResult<R>(HttpCallResultEnum.Unauthorized);
                }

                _logger.LogError(webException, "PostAsync WebException with Response {Url}", url);
                return new HttpCallResult<R>(HttpCallResultEnum.UnknownError);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "PostAsync error with Response {Url}", url);
                return new HttpCallResult<R>(HttpCallResultEnum.UnknownError);
            }
        }
    }
}
