/*
 * Posts JSON device messages to a cloud host and uploads log files to a log host, keeping
 * statistics for both. PostAsync gets a named client from the factory, serialises the request,
 * signs it through SignCreate when asked, sends it and, for signed calls, checks the response with
 * SignVerify before deserialising it. Provision is an unsigned PostAsync with a fixed timeout to
 * the derived class's endpoint. A 401 reply publishes a DeProvisionedTopic. Errors are logged and
 * returned as result codes rather than thrown, and Dump reports the statistics, which are shared
 * by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;

using DorriBex.CommonLib.Attributes;

using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Responses;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;

namespace DorriBex.Common.DeviceLib.Services.Base
{

    #region ApiServiceBase
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
    public abstract class ApiServiceBase : IApiServiceBase, IDisposable
    {
        private readonly IHttpClientFactory            _httpClientFactory;
        protected readonly ILogger                     _logger;
        private readonly IProvisioningConfig           _provisioningConfig;
        private readonly IShaRsaSigningProvider        _shaRsaSigningProvider;
        private readonly IApplicationObfusticationProvider     _appObfusticationProvider;
        private readonly ICorrelationContext           _correlationContext;
        private readonly IClock                        _clock;
        private readonly ITopicPublisher               _topicPublisher;

        #region Stats

        /// <summary>
        /// These statistics are static, so every instance of every derived class updates the same
        /// counters, and Dump reads them. Each instant stays null until the first successful post
        /// or the first upload attempt.
        /// </summary>
        private static Instant? _lastRequestInstant;
        private static String _lastRequest;
        private static int _requestCount;
        private static int _failedRequestCount;

        private static Instant? _lastLogUploadInstant;
        private static int _logUploadCount;
        private static int _failedLogUploadCount;

        #endregion
        /// <summary>
        /// Derived classes supply the base URLs. Endpoints are joined to them by plain
        /// concatenation, so any slash between host and endpoint must come from one side or the
        /// other.
        /// </summary>
        protected abstract string CloudHost { get; }
        protected abstract string LogHost { get; }
        protected abstract string ProvisioningEndpoint { get; }
        /// <summary>
        /// Provision calls this each time. Its entries are added after the X-Correlation header.
        /// </summary>
        protected abstract System.Collections.Generic.Dictionary<string, string> Headers_Get();

        /// <summary>
        /// Only UploadFileAsync uses this proxy. PostAsync takes its handler settings from the
        /// named client in the factory.
        /// </summary>
        protected virtual IWebProxy Proxy { get { return null; } }

        /// <summary>
        /// Each dependency except the logger is resolved with GetRequiredService, so construction
        /// throws if any of them is not registered.
        /// </summary>
        protected ApiServiceBase(
            IServiceProvider serviceProvider,
            ILogger          logger
            )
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
        /// MyRemoteCertificateValidationCallback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        public bool MyRemoteCertificateValidationCallback(System.Object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // With no policy errors the certificate is accepted without further checks.
            bool isOk = true;
            // If there are errors in the certificate chain, look at each error to determine the cause.
            if (sslPolicyErrors != System.Net.Security.SslPolicyErrors.None)
            {
                // Any error other than chain errors, such as a name mismatch or a missing
                // certificate, rejects the certificate at once.
                if ((sslPolicyErrors & ~System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) != 0)
                {
                    return false;
                }
                // Entries with RevocationStatusUnknown are skipped. For each other status, the
                // chain is rebuilt with online revocation checks over the whole chain, a
                // one-minute limit on URL retrieval, and unknown revocation ignored at every
                // level.
                for (int index = 0; index < chain.ChainStatus.Length; index++)
                {
                    if (chain.ChainStatus[index].Status != X509ChainStatusFlags.RevocationStatusUnknown)
                    {
                        chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
                        chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                        chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
                        chain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown
                            | X509VerificationFlags.IgnoreEndRevocationUnknown
                            | X509VerificationFlags.IgnoreRootRevocationUnknown;
                        // Do the preliminary validation.
                        bool ok = chain.Build((X509Certificate2)certificate);

                        // The first failed rebuild rejects the certificate and stops the loop. If
                        // every rebuild succeeds, or every status was RevocationStatusUnknown, the
                        // result stays true.
                        if (!ok)
                        {
                            isOk = false;
                            break;
                        }
                    }
                }
            }
            return isOk;
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Never throws. Any exception, including one raised for a non-200 status, adds to
        /// _failedLogUploadCount and is returned in the response's Exception.
        /// </summary>
        protected async Task<FileUploadResponse> UploadFileAsync(
            string endPoint,
            string filePath,
            IDictionary<String, String> headers
            )
        {
            try
            {
                // The instant is stamped before sending, so it records the latest attempt, failed
                // or not, unlike _lastRequestInstant.
                _lastLogUploadInstant = _clock.GetCurrentInstant();
                string url = LogHost + endPoint;

                HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                // Turns off Expect: 100-continue, so the body is sent along with the headers.
                requestMessage.Headers.ExpectContinue = false;

                // Headers.Add rejects content header names such as Content-Type. The exception
                // that follows ends in the failure result.
                requestMessage.Headers.Add("X-Correlation", _correlationContext.Id);
                foreach (KeyValuePair<string, string> item in headers)
                {
                    requestMessage.Headers.Add(item.Key, item.Value);
                }

                // The boundary is a fixed run of dashes followed by the current local tick count
                // in hex, so uploads made at different ticks get different boundaries.
                string boundry = "----------------------------" + DateTime.Now.Ticks.ToString("x");

                var multiPartContent = new MultipartFormDataContent(boundry);
                // The file is added under the form name LogFile, and this is awaited before the
                // content is attached to the request.
                await multiPartContent.AddFile("LogFile", filePath);

                requestMessage.Content = multiPartContent;

                // Each upload builds its own handler and client outside the factory. A new handler
                // starts with no proxy, so a non-null Proxy from the derived class is always
                // applied.
                HttpClientHandler httpClientHandler = new HttpClientHandler();
                if (Proxy != null && httpClientHandler.Proxy == null)
                {
                    httpClientHandler.Proxy = Proxy;
                    httpClientHandler.UseProxy = true;
                }
                using (HttpClient httpClient = new HttpClient(httpClientHandler))
                {
                    HttpResponseMessage response = await httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseContentRead, System.Threading.CancellationToken.None);

                    // Only 200 counts as success. Other 2xx codes, such as 204, also take the
                    // failure path.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception($"File upload failed with status: {response.StatusCode}");
                    }
                }
                _logUploadCount++;
                return new FileUploadResponse { Success = true };
            }
            catch (Exception ex)
            {
                _failedLogUploadCount++;
                return new FileUploadResponse { Success = false, Exception = ex };
            }

        }

        /// <summary>
        /// Unsigned form, which passes sign as false.
        /// </summary>
        public Task<HttpCallResult<Res>> PostAsync<Req, Res>(String endPoint, Req requestData, int timeoutMS, IDictionary<String, String> headers)
         where Req : DeviceRequestMessageBase
         where Res : DeviceResponseMessageBase
        {
            return PostAsync<Req, Res>(endPoint, requestData, timeoutMS, headers, false);
        }

        #region Provision

        /// <summary>
        /// Unsigned, with a fixed timeout of 10000 ms and the headers from Headers_Get.
        /// </summary>
        public virtual Task<HttpCallResult<ProvisioningResponseMessage>> Provision(ProvisioningRequestMessage request)
        {
            return PostAsync<ProvisioningRequestMessage, ProvisioningResponseMessage>(ProvisioningEndpoint, request, 10000, Headers_Get());
        }

        #endregion

        #region PostAndVerifyAsync
        public async Task<HttpCallResult<Res>> PostAsync<Req, Res>(String endPoint, Req requestData, int timeoutMS, IDictionary<String, String> headers,
                  bool sign)
         where Req : DeviceRequestMessageBase
         where Res : DeviceResponseMessageBase
        {
            // The full URL is built before the first try block so that every error log in this
            // method can include it.
            String cloudHost = null;
            cloudHost = CloudHost + endPoint;
            HttpClient httpClient;
            HttpRequestMessage requestMsg;
            try
            {
                // Errors here, such as a malformed URL rejected by the Uri constructor, add to
                // _failedRequestCount and return GeneralError.
                httpClient = _httpClientFactory.CreateClient("DefaultHttpClient");

                requestMsg = new HttpRequestMessage();
                requestMsg.RequestUri = new Uri(cloudHost);


                // A value of 0 keeps the named client's own timeout. Otherwise the value sets it,
                // so 10000 gives ten seconds.
                if (timeoutMS != 0)
                {
                    httpClient.Timeout = TimeSpan.FromMilliseconds(timeoutMS);
                }
            }
            catch (Exception ex)
            {
                _failedRequestCount++;
                _logger.LogError("Error creating a new HttpWebRequest {Url}, {Message}", cloudHost, ex.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);
            }

            // SignCreate sets this header name. The same name is then used to find the server's
            // signature in the response.
            string signHeader = "";
            try
            {
                requestMsg.Method = HttpMethod.Post;
                requestMsg.Headers.Add("X-Correlation", _correlationContext.Id);

                foreach (KeyValuePair<String, String> item in headers)
                {
                    requestMsg.Headers.Add(item.Key, item.Value);
                }

                CustomSerialization serialiser = new CustomSerialization();

                String requestText = serialiser.SerializeObject(requestData);

                // The signature covers the exact serialised text that is sent as the body.
                if (sign)
                {
                    String requestSign = SignCreate(requestText, out signHeader);
                    // If an overriding SignCreate returns an empty string, no signature header is
                    // added.
                    if (!string.IsNullOrEmpty(requestSign))
                    {
                        requestMsg.Headers.Add(signHeader, requestSign);
                    }
                }

                // write the json here..
                requestMsg.Content = new StringContent(requestText, Encoding.UTF8, "application/json");

            }
            catch (Exception ex)
            {
                _failedRequestCount++;
                _logger.LogError("PostAsync error with RequestStream {Url} {Message}", cloudHost, ex.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);
            }

            try
            {
                HttpResponseMessage response = null; // Declare outside the using scope.
                try
                {
                    // Failures while sending, timeouts included, go to the inner catch below and
                    // return GeneralError.
                    response = await httpClient.SendAsync(requestMsg);
                    using (var responseHelper = response)
                    {

                        // The body is read as text before the status checks so that signature
                        // verification runs on the exact bytes the server sent.
                        string textualResp = await responseHelper.Content.ReadAsStringAsync();
                        // A 401 is checked before the general success test. It publishes
                        // DeProvisionedTopic and returns GeneralError, and unlike the other
                        // failures it does not add to _failedRequestCount.
                        if (responseHelper.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            _topicPublisher.Publish(new DeProvisionedTopic());
                            _logger.LogError("PostAsync unathorised Signature {Url}", cloudHost);
                            return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);
                        }

                        if (!responseHelper.IsSuccessStatusCode)
                        {
                            _failedRequestCount++;
                            _logger.LogError("PostAsync error status {Url} {Status}", cloudHost, responseHelper.StatusCode);
                            return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);
                        }

                        // The response signature is read from the header named by SignCreate. If
                        // that header is missing, an empty string is passed on. A failed check
                        // returns GeneralError without adding to the failure count.
                        if (sign)
                        {
                            String verifySign = "";
                            if (response.Headers.TryGetValues(signHeader, out IEnumerable<string> results))
                            {
                                verifySign = results.FirstOrDefault() ?? "";
                            }

                            if (!SignVerify(textualResp, verifySign))
                            {
                                _logger.LogError("PostAsync Invalid Signature {Url}", cloudHost);
                                return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);
                            }

                        }

                        CustomSerialization serialiser = new CustomSerialization();

                        // If deserialisation throws, the inner catch logs it and counts it as a
                        // failed request.
                        Res serverResponse = serialiser.DeserializeObject<Res>(textualResp);

                        // The success statistics change only here, after the response has passed
                        // every check.
                        _lastRequestInstant = this._clock.GetCurrentInstant();
                        _requestCount++;
                        // Records the runtime type name of the request object, which may be a
                        // subclass of Req.
                        _lastRequest = requestData.GetType().Name;
                        return new HttpCallResult<Res>(serverResponse);
                    }
                }
                catch (Exception ex)
                {
                    _failedRequestCount++;
                    _logger.LogError("PostAsync error with ResponseStream {Url} {Message}", cloudHost, ex.Message);
                    return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);
                }

            }
            catch (WebException ex)
            {
                HttpWebResponse webResponse = ex.Response as HttpWebResponse;

                if (webResponse != null && webResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    _logger.LogError("PostAsync WebException with Response {Url} (401) Unauthorized", cloudHost);
                    return new HttpCallResult<Res>(HttpCallResultEnum.Unauthorized);
                }

                _logger.LogError("PostAsync WebException with Response {Url} {Message}", cloudHost, ex.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);

            }
            catch (Exception ex)
            {
                _failedRequestCount++;
                _logger.LogError("PostAsync error with Response {Url} {Message}", cloudHost, ex.Message);
                return new HttpCallResult<Res>(HttpCallResultEnum.GeneralError);
            }

        }

        #endregion

        #region SignCreate
        /// <summary>
        /// Signs the text with the host private key from the provisioning config, passes the bytes
        /// through Obfusticate, and returns them as Base64. This version always names the header
        /// X-Signature.
        /// </summary>
        protected virtual string SignCreate(string data, out string headerName)
        {
            headerName = "X-Signature";

            byte[] signedData = _shaRsaSigningProvider.Sign(data, _provisioningConfig.HostPrivateKey);

            signedData = _appObfusticationProvider.Obfusticate(signedData);
            return Convert.ToBase64String(signedData);
        }
        #endregion
        #region SignVerify
        /// <summary>
        /// Decodes the Base64 text, passes the bytes through Obfusticate, and verifies them against
        /// the server public key. Any exception, such as malformed Base64, gives false.
        /// </summary>
        protected virtual bool SignVerify(string data, string sign)
        {
            try
            {
                byte[] signature = Convert.FromBase64String(sign);

                signature = _appObfusticationProvider.Obfusticate(signature);

                return _shaRsaSigningProvider.Verify(data, signature, _provisioningConfig.ServerPublicKey);
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion

        #region Dump
        /// <summary>
        /// Returns seven lines of the form ApiServiceBase.name = value, built from the static
        /// statistics. A null instant prints as nothing after the equals sign.
        /// </summary>
        public virtual List<String> Dump()
        {
            List<String> result = new List<String>();
            String tag = nameof(ApiServiceBase);

            result.Add($"{tag}.{nameof(_lastRequestInstant)} = {_lastRequestInstant}");
            result.Add($"{tag}.{nameof(_lastRequest)} = {_lastRequest}");
            result.Add($"{tag}.{nameof(_requestCount)} = {_requestCount}");
            result.Add($"{tag}.{nameof(_failedRequestCount)} = {_failedRequestCount}");

            result.Add($"{tag}.{nameof(_lastLogUploadInstant)} = {_lastLogUploadInstant}");
            result.Add($"{tag}.{nameof(_logUploadCount)} = {_logUploadCount}");
            result.Add($"{tag}.{nameof(_failedLogUploadCount)} = {_failedLogUploadCount}");

            return result;
        }
        #endregion

    }
    #endregion
}
