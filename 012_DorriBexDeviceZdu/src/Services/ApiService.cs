/*
 * Cloud HTTP client built on ApiServiceBase. It supplies the cloud host, log host, optional proxy
 * and provisioning endpoint to the base class. It posts the fast, medium and slow sync requests
 * with the site and door code headers, and uploads log files with version headers added. Through
 * the SignCreate and SignVerify overrides it signs outgoing data with the host private key and
 * checks incoming signatures with the server public key, passing both through Xor with the site
 * and door codes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.Attributes;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Responses;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZduLib.Messages.DataV3;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services
{
    /// <summary>
    /// The lifetime attribute limits this class to scoped or transient use, and it is registered
    /// scoped under four interfaces.
    /// </summary>
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
    [RegisterScoped<IApiService>]
    [RegisterScoped<IApiServiceBase>]
    [RegisterScoped<IAPIServiceBase>]
    [RegisterScoped<ILogUploader>]
    public class ApiService : ApiServiceBase, IApiService, IAPIServiceBase, ILogUploader, IDisposable
    {
        private readonly IAppSettings _appSettings;
        /// <summary>
        /// Stays null when no proxy URI is configured, so Proxy then returns null.
        /// </summary>
        private readonly IWebProxy _webProxy;
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly IObfusticationProvider _obfusticationProvider;
        private readonly IShaRsaSigningProvider _shaRsaSigningProvider;

        protected override string CloudHost => _appSettings.CloudHost;
        protected override string ProvisioningEndpoint => "/api/V3/Door/Provisioning";
        protected override string LogHost => _appSettings.LogHost;
        protected override IWebProxy Proxy => _webProxy;

        public ApiService(ILogger logger, IServiceProvider serviceProvider, IAppSettings appSettings, 
            IProvisioningConfig provisioningConfig, IObfusticationProvider obfusticationProvider, 
            IShaRsaSigningProvider shaRsaSigningProvider) : base(serviceProvider, logger)
        {
            _appSettings = appSettings;
            // Set only for a non-empty URI; the WebProxy string constructor throws if the text is
            // not a valid URI.
            if (!string.IsNullOrEmpty(_appSettings.ProxyUri))
            {
                _webProxy = new WebProxy(_appSettings.ProxyUri);
            }
            _shaRsaSigningProvider = shaRsaSigningProvider;
            _provisioningConfig = provisioningConfig;
            _obfusticationProvider = obfusticationProvider;
        }

        /// <summary>
        /// Sends the site and door codes plus hardware and app versions as headers, so the upload
        /// is tied to this device.
        /// </summary>
        public Task<FileUploadResponse> LogFileUploadAsync(string file)
        {
            var headers = new Dictionary<string, string>();
            headers["X-SiteCode"] = _appSettings.SiteCode.ToString();
            headers["X-DoorCode"] = _appSettings.DoorCode.ToString();
            headers["X-Hardware"] = _appSettings.HardwareVersion;
            headers["X-Version"] = _appSettings.AppVersion;

            return UploadFileAsync("/Logging/Site/Door", file, headers);
        }

        /// <summary>
        /// Builds a new dictionary on every call, so a caller can change the headers it receives
        /// without affecting later requests.
        /// </summary>
        protected override Dictionary<string, string> Headers_Get()
        {
            return new Dictionary<string, string>
            {
                ["X-SiteCode"] = _appSettings.SiteCode.ToString(),
                ["X-DoorCode"] = _appSettings.DoorCode.ToString(),
            };
        }

        public async Task<HttpCallResult<FastSyncV3ResponseMessage>> FastSyncAsync(FastSyncV3RequestMessage request)
        {
            // Each sync call posts its request with the shared site and door headers and returns
            // the base call result unchanged.
            var result = await PostAsync<FastSyncV3RequestMessage, FastSyncV3ResponseMessage>("/api/V3/Door/Sync/Fast", request, 20000, Headers_Get(), true);

            return result;
        }

        public async Task<HttpCallResult<MediumSyncV3ResponseMessage>> MediumSyncAsync(MediumSyncV3RequestMessage request)
        {
            var result = await PostAsync<MediumSyncV3RequestMessage, MediumSyncV3ResponseMessage>("/api/V3/Door/Sync/Medium", request, 20000, Headers_Get(), true);

            return result;
        }

        public async Task<HttpCallResult<SlowSyncV3ResponseMessage>> SlowSyncAsync(SlowSyncV3RequestMessage request)
        {
            var result = await PostAsync<SlowSyncV3RequestMessage, SlowSyncV3ResponseMessage>("/api/V3/Door/Sync/Slow", request, 20000, Headers_Get(), true);

            return result;
        }

        /// <summary>
        /// Signs with the host private key, applies Xor with SiteCode and then with DoorCode, and
        /// returns the bytes as base64 under the X-Signature header.
        /// </summary>
        protected override string SignCreate(string data, out string headerName)
        {
            headerName = "X-Signature";

            var signedData = _shaRsaSigningProvider.Sign(data, _provisioningConfig.HostPrivateKey);
            signedData = _obfusticationProvider.Xor(signedData, _appSettings.SiteCode);
            signedData = _obfusticationProvider.Xor(signedData, _appSettings.DoorCode);

            return Convert.ToBase64String(signedData);
        }

        /// <summary>
        /// Base64-decodes the signature, applies Xor with SiteCode and then DoorCode in the same
        /// order as SignCreate, and verifies against the server public key. Any exception, such as
        /// malformed base64, yields false rather than propagating.
        /// </summary>
        protected override bool SignVerify(string data, string sign)
        {
            try
            {
                var signedData = Convert.FromBase64String(sign);
                signedData = _obfusticationProvider.Xor(signedData, _appSettings.SiteCode);
                signedData = _obfusticationProvider.Xor(signedData, _appSettings.DoorCode);

                return _shaRsaSigningProvider.Verify(data, signedData, _provisioningConfig.ServerPublicKey);
            }
            catch (Exception)
            {
                return false;
            }
         }
    }
}
