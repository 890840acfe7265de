/*
 * Sends JSON requests from a device to a cloud host and uploads log files to a log host, with
 * subclasses supplying the hosts, the provisioning endpoint, extra headers and an optional proxy.
 * PostAsync adds an X-Correlation header and the caller's headers, can sign the body with the host
 * private key through SignCreate, sends it through a named factory client, and for signed calls
 * checks the reply with SignVerify against the server public key before deserializing it. A 401
 * reply publishes a DeProvisionedTopic so the app can re-provision. The counters and timestamps
 * are static, so every instance of every subclass adds to the same totals that Dump reports.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NodaTime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Responses;
using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services.Base
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
    public abstract class APIServiceBase : IAPIServiceBase, IDisposable
    {
        readonly IHttpClientFactory _httpClientFactory;
        protected readonly ILogger _logger;
        readonly IProvisioningConfig _provisioningConfig;
        readonly IShaRsaSigningProvider _shaRsaSigningProvider;
        readonly IApplicationObfusticationProvider _appObfusticationProvider;
        readonly ICorrelationContext _correlationContext;
        readonly IClock _clock;
        readonly ITopicPublisher _topicPublisher;
        /// <summary>
        /// These static fields are shared by all instances and all subclasses. PostAsync and
        /// UploadFileAsync write them, and only Dump reads them.
        /// </summary>
        static Instant? _lastRequestInstant;
        static string _lastRequest;
        static int _requestCount;
        static int _failedRequestCount;
        static Instant? _lastLogUploadInstant;
        static int _logUploadCount;
        static int _failedLogUploadCount;

        protected abstract string CloudHost { get; }

        /// <summary>
        /// This is prefixed to each UploadFileAsync endpoint by concatenation, in the same way as
        /// CloudHost.
        /// </summary>
        protected abstract string LogHost { get; }

        protected abstract string ProvisioningEndpoint { get; }
        /// <summary>
        /// Provision passes these headers with every provisioning request.
        /// </summary>
        protected abstract Dictionary<string, string> Headers_Get();

        /// <summary>
        /// This is null unless a subclass overrides it. Only UploadFileAsync uses it; PostAsync
        /// clients get their settings from the factory registration.
        /// </summary>
        protected virtual IWebProxy Proxy { get { return null; } }
        /// <summary>
        /// All dependencies are resolved at once, and GetRequiredService throws if any of them is
        /// not registered, so construction fails early rather than on first use.
        /// </summary>
        protected APIServiceBase(IServiceProvider serviceProvider, ILogger logger)
        {
            _httpClientFactory = serviceProvider.GetRequiredService<IHttpClientFactory>();
            _logger = logger;
            _provisioningConfig = serviceProvider.GetRequiredService<IProvisioningConfig>();
            _shaRsaSigningProvider = serviceProvider.GetRequiredService<IShaRsaSigningProvider>();
            _appObfusticationProvider = serviceProvider.GetRequiredService<IApplicationObfusticationProvider>();
            _correlationContext = serviceProvider.GetRequiredService<ICorrelationContext>();
            _clock = serviceProvider.GetRequiredService<IClock>();
            _topicPublisher = serviceProvider.GetRequiredService<ITopicPublisher>();
        }
        /// <summary>
        /// Any error other than a chain error rejects the certificate. Chain errors get a second
        /// look, one status at a time.
        /// </summary>
        public bool MyRemoteCertificateValidationCallback(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            bool isOk = true;

            // Masking out RemoteCertificateChainErrors leaves only the other flags. For example,
            // NameMismatch | ChainErrors leaves NameMismatch and returns false, while ChainErrors
            // alone leaves None and goes on.
            if ((sslPolicyErrors & ~System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) != System.Net.Security.SslPolicyErrors.None)
                return false;

            if (sslPolicyErrors != System.Net.Security.SslPolicyErrors.None)
            {
                // If there are errors in the certificate chain,
                // look at each error to determine the cause.
                foreach (var x in chain.ChainStatus)
                {
                    // An unknown revocation status on its own is tolerated and does not trigger a
                    // rebuild.
                    if (x.Status == System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.RevocationStatusUnknown)
                    {
                        continue;
                    }
                    // For any other status the chain is rebuilt with online revocation checks over
                    // the whole chain and a one-minute retrieval limit, while unknown-revocation
                    // results are still ignored.
                    chain.ChainPolicy.RevocationFlag = System.Security.Cryptography.X509Certificates.X509RevocationFlag.EntireChain;
                    chain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.Online;
                    chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
                    chain.ChainPolicy.VerificationFlags = System.Security.Cryptography.X509Certificates.X509VerificationFlags.IgnoreEndRevocationUnknown
                        | System.Security.Cryptography.X509Certificates.X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown
                        | System.Security.Cryptography.X509Certificates.X509VerificationFlags.IgnoreRootRevocationUnknown
                        | System.Security.Cryptography.X509Certificates.X509VerificationFlags.IgnoreCtlSignerRevocationUnknown;
                    // The first rebuild that fails rejects the certificate and stops the loop. If
                    // every rebuild succeeds, isOk stays true.
                    bool chainIsValid = chain.Build((System.Security.Cryptography.X509Certificates.X509Certificate2)certificate);
                    if (!chainIsValid)
                    {
                        isOk = false;
                        break;
                    }
                }
            }
            return isOk;
        }
        /// <summary>
        /// Nothing is held to release here; the HttpClient for each upload is disposed inside
        /// UploadFileAsync.
        /// </summary>
        public void Dispose()
        {

        }
        /// <summary>
        /// The file goes as a multipart field named "LogFile" to LogHost + endPoint. Every error,
        /// including a non-200 status, is returned as a failed FileUploadResponse rather than
        /// thrown.
        /// </summary>
        protected async Task<FileUploadResponse> UploadFileAsync(string endPoint, string filePath, IDictionary<string, string> headers)
        {
            try
            {
                // The timestamp is taken before the attempt, so it records failed uploads as well.
                _lastLogUploadInstant = _clock.GetCurrentInstant();
                string Url = LogHost + endPoint;
                var requestMessage = new HttpRequestMessage(HttpMethod.Post, Url);

                // Turning off Expect: 100-continue sends the body at once without waiting for an
                // interim reply from the server.
                requestMessage.Headers.ExpectContinue = false;
                requestMessage.Headers.Add("X-Correlation", _correlationContext.Id);
                foreach (var p in headers)
                    requestMessage.Headers.Add(p.Key, p.Value);


                // The boundary comes from the hex of the current tick count, so it differs on each
                // call.
                string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
                var multiPartContent = new MultipartFormDataContent(boundary);

                await multiPartContent.AddFile("LogFile", filePath);

                requestMessage.Content = multiPartContent;

                // Each upload builds its own handler and client instead of using the factory,
                // because only this path applies the Proxy override.
                var handler = new HttpClientHandler();
                if (this.Proxy != null && handler.Proxy == null)
                {
                    handler.Proxy = this.Proxy;
                    handler.UseProxy = true;
                }
                using (var httpClient = new HttpClient(handler))
                {
                    var httpRequest = await httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseContentRead, CancellationToken.None);
                    // Only exactly 200 counts as success; any other status, 201 or 204 included,
                    // throws into the catch below and raises the failed count.
                    if (httpRequest.StatusCode != System.Net.HttpStatusCode.OK)
                        throw new Exception($"File upload failed with status: {httpRequest.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                _failedLogUploadCount++;
                return new FileUploadResponse
                {
                    Success = false,
                    Exception = ex
                };

            }

            // This is reached only when the send returned 200.
            _logUploadCount++;

            return new FileUploadResponse
            {
                Success = true
            };
        }
        /// <summary>
        /// This overload sends the request unsigned.
        /// </summary>
        public Task<HttpCallResult<Res>> PostAsync<Req, Res>(string endPoint, Req requestData, int timeoutMS, IDictionary<string, string> headers) where Req : DeviceRequestMessageBase where Res : DeviceResponseMessageBase
        {
            return PostAsync<Req, Res>(endPoint, requestData, timeoutMS, headers, false);
        }
        /// <summary>
        /// The work runs in three guarded stages: creating the client, building the request, and
        /// sending and reading. Each failure maps to HttpPostError, so callers get a result instead
        /// of an exception.
        /// </summary>
        public async Task<HttpCallResult<Res>> PostAsync<Req, Res>(string endPoint, Req requestData, int timeoutMS, IDictionary<string, string> headers, bool sign) where Req : DeviceRequestMessageBase where Res : DeviceResponseMessageBase
        {
            string Url = CloudHost + endPoint;
            HttpRequestMessage _requestMessage;
            HttpClient _httpClient;
            try
            {
                // The named client "DefaultHttpClient" carries whatever the factory registration
                // configured.
                _httpClient = _httpClientFactory.CreateClient("DefaultHttpClient");
                _requestMessage = new HttpRequestMessage();
                _requestMessage.RequestUri = new Uri(Url);
                // A timeoutMS of 0 keeps the client's existing timeout; any other value replaces
                // it for this client.
                if (timeoutMS != 0)
                {
                    _httpClient.Timeout = TimeSpan.FromMilliseconds(timeoutMS);
                }
            }
            catch (Exception ex)
            {
                _failedRequestCount++;
                _logger.LogError("Error creating a new HttpWebRequest {Url}, {Message}", Url, ex.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
            }
            // SignCreate fills this in, and the response check later reads the header with the
            // same name.
            string signHeaderName = "";
            try
            {
                _requestMessage.Method = HttpMethod.Post;

                _requestMessage.Headers.Add("X-Correlation", _correlationContext.Id);

                foreach (var p in headers)
                    _requestMessage.Headers.Add(p.Key, p.Value);

                var ser = new CustomSerialization();
                string postData = ser.SerializeObject(requestData);
                if (sign)
                {


                    // The signature covers the exact serialized string that is sent as the body,
                    // so the body must not change after this point.
                    var signature = this.SignCreate(postData, out signHeaderName);
                    // If the signature is empty, no header is added, but the response is still
                    // verified when sign is true.
                    if (!string.IsNullOrEmpty(signature))
                    {
                        _requestMessage.Headers.Add(signHeaderName, signature);
                    }
                }
                _requestMessage.Content = new StringContent(postData, Encoding.UTF8, "application/json");//CONTENT-TYPE header
            }
            catch (Exception ex)
            {
                _failedRequestCount++;
                _logger.LogError("PostAsync error with RequestStream {Url} {Message}", Url, ex.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
            }
            try
            {
                try
                {
                    HttpResponseMessage response;
                    string responseString;
                    using (response = (await _httpClient.SendAsync(_requestMessage)))
                    {
                        responseString = await response.Content.ReadAsStringAsync();
                        // A 401 does not raise the failed count. It tells subscribers the device
                        // must provision again and returns HttpPostError.
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            //Let app know we need to reprovision
                            _topicPublisher.Publish(new DeProvisionedTopic());
                            _logger.LogError("PostAsync unathorised Signature {Url}", Url);
                            return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
                        }
                        if (!response.IsSuccessStatusCode)
                        {
                            _failedRequestCount++;
                            _logger.LogError("PostAsync error status {Url} {Status}", Url, response.StatusCode);
                            return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
                        }
                    }
                    // The headers and responseString stay usable after the response is disposed,
                    // because the body was already read into a string.
                    if (sign)
                    {
                        string signHeader = "";
                        // A missing signature header leaves signHeader empty and passes it to
                        // SignVerify as it is.
                        if (response.Headers.TryGetValues(signHeaderName, out var ss))
                        {
                            signHeader = ss?.FirstOrDefault() ?? "";
                        }
                        if (!this.SignVerify(responseString, signHeader))
                        {
                            _logger.LogError("PostAsync Invalid Signature {Url}", Url);
                            return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
                        }
                    }
                    var d = new CustomSerialization();
                    Res resp = d.DeserializeObject<Res>(responseString);
                    // The statistics are updated only after status, signature and deserialization
                    // have all succeeded. _lastRequest keeps the request's runtime type name.
                    _lastRequestInstant = _clock.GetCurrentInstant();
                    _requestCount++;
                    _lastRequest = requestData.GetType().Name;
                    return new HttpCallResult<Res>(resp);
                }
                catch (Exception ex)
                {
                    _failedRequestCount++;
                    _logger.LogError("PostAsync error with ResponseStream {Url} {Message}", Url, ex.Message);
                    return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
                }
            }
            catch (WebException webEx)
            {
                var resp = webEx.Response as HttpWebResponse;
                if (resp != null)
                {
                    // A 401 carried by a WebException maps to Unauthorized, not HttpPostError, and
                    // does not raise the failed count.
                    if (resp.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        _logger.LogError("PostAsync WebException with Response {Url} (401) Unauthorized", Url);
                        return new HttpCallResult<Res>(HttpCallResultEnum.Unauthorized);
                    }
                }
                _logger.LogError("PostAsync WebException with Response {Url} {Message}", Url, webEx.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
            }
            catch (Exception ex)
            {
                _failedRequestCount++;
                _logger.LogError("PostAsync error with Response {Url} {Message}", Url, ex.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.HttpPostError);
            }
        }

        /// <summary>
        /// Provisioning is unsigned, since keys may not exist yet, and has a fixed timeout of 10000
        /// ms.
        /// </summary>
        public virtual Task<HttpCallResult<ProvisioningResponseMessage>> Provision(ProvisioningRequestMessage request)
        {
            return PostAsync<ProvisioningRequestMessage, ProvisioningResponseMessage>(ProvisioningEndpoint, request,10000, Headers_Get());
        }

        /// <summary>
        /// The data is signed with the stored host private key, the signature bytes go through
        /// Obfusticate, and the result is Base64-encoded into the header named "X-Signature".
        /// </summary>
        protected virtual string SignCreate(string data, out string headerName)
        {
            headerName = "X-Signature";
            byte[] sign = _shaRsaSigningProvider.Sign(data, _provisioningConfig.HostPrivateKey);
            sign = _appObfusticationProvider.Obfusticate(sign);
            return Convert.ToBase64String(sign);
        }

        /// <summary>
        /// This reverses SignCreate: it decodes Base64, runs Obfusticate on the bytes, then
        /// verifies with the stored server public key. Any exception, such as invalid Base64,
        /// becomes false, so a bad header just fails verification.
        /// </summary>
        protected virtual bool SignVerify(string data, string sign)
        {
            try
            {
                byte[] b = Convert.FromBase64String(sign);
                b = _appObfusticationProvider.Obfusticate(b);
                return _shaRsaSigningProvider.Verify(data, b, _provisioningConfig.ServerPublicKey);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// This returns seven "APIServiceBase.&lt;field&gt; = &lt;value&gt;" lines, e.g.
        /// "APIServiceBase._requestCount = 5". A null timestamp prints as an empty value.
        /// </summary>
        public virtual List<string> Dump()
        {
            List<string> list = new List<string>();
            list.Add($"{nameof(APIServiceBase)}.{nameof(_lastRequestInstant)} = {_lastRequestInstant}");
            list.Add($"{nameof(APIServiceBase)}.{nameof(_lastRequest)} = {_lastRequest}");
            list.Add($"{nameof(APIServiceBase)}.{nameof(_requestCount)} = {_requestCount}");
            list.Add($"{nameof(APIServiceBase)}.{nameof(_failedRequestCount)} = {_failedRequestCount}");
            list.Add($"{nameof(APIServiceBase)}.{nameof(_lastLogUploadInstant)} = {_lastLogUploadInstant}");
            list.Add($"{nameof(APIServiceBase)}.{nameof(_logUploadCount)} = {_logUploadCount}");
            list.Add($"{nameof(APIServiceBase)}.{nameof(_failedLogUploadCount)} = {_failedLogUploadCount}");

            return list;
        }
    }
}
