/*
 * HTTP client for the cloud importer API, built on APIServiceBase. From the settings it supplies
 * the cloud host, the log host, the provisioning path and an optional proxy. Each sync or push
 * call posts a typed request message to a fixed path with a 20000 value and true as the last two
 * settings, and adds an X-InterfaceCode header. Log uploads also send hardware and version
 * headers.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Responses;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Services
{
    /// <summary>
    /// Program registers it as scoped, which is one of the two lifetimes the attribute names.
    /// </summary>
    [ServiceLifeTimeMustBeAttribute(ServiceLifetime.Scoped,
        ServiceLifetime.Transient)]
    public class APIService : APIServiceBase, IAPIService
    {
        private readonly IAppSettings _appSettings;
        /// <summary>
        /// Stays null when no ProxyUri is configured, so Proxy then returns null.
        /// </summary>
        private readonly IWebProxy _webProxy;

        protected override string CloudHost => _appSettings.CloudHost;

        protected override string LogHost => _appSettings.LogHost;

        protected override string ProvisioningEndpoint => "/api/V1/Importer/Provisioning";

        protected override IWebProxy Proxy => _webProxy;

        public APIService(IServiceProvider serviceProvider, ILogger logger, IAppSettings appSettings)
            : base(serviceProvider, logger)
        {
            _appSettings = appSettings;

            // A proxy is created only when a proxy URI is set. An empty or null value leaves the
            // calls going out without one.
            if (!string.IsNullOrEmpty(_appSettings.ProxyUri))
                _webProxy = new WebProxy(_appSettings.ProxyUri);
        }

        public Task<FileUploadResponse> LogFileUploadAsync(string file)
        {
            // The headers are read from settings on each call, so every upload carries the current
            // interface code, hardware and app version.
            var customHeaders = new System.Collections.Generic.Dictionary<string, string>();
            customHeaders["X-InterfaceCode"] = _appSettings.InterfaceCode.ToString();
            customHeaders["X-Hardware"] = _appSettings.HardwareVersion;
            customHeaders["X-Version"] = _appSettings.AppVersion;

            return UploadFileAsync("/Logging/Importer/Interface", file, customHeaders);
        }

        /// <summary>
        /// A new dictionary is built for each call, so headers added for one request cannot carry
        /// over into another.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> Headers_Get()
        {
            return new System.Collections.Generic.Dictionary<string, string>
            {{"X-InterfaceCode", _appSettings.InterfaceCode.ToString()}};
        }

        /// <summary>
        /// Each call posts the request to its own fixed importer path and returns the base class's
        /// typed call result without further handling.
        /// </summary>
        public async Task<HttpCallResult<SettingSyncV1ResponseMessage>> SettingSyncAsync(
            SettingSyncV1RequestMessage request)
        {
            return await PostAsync<SettingSyncV1RequestMessage, SettingSyncV1ResponseMessage>(
                "/api/V1/Importer/Settings/Sync",
                request, 20000, Headers_Get(), true);
        }

        public async Task<HttpCallResult<IntercomStatisticHashSyncV1ResponseMessage>>
            IntercomStatisticHashSyncAsync(IntercomStatisticHashSyncV1RequestMessage request)
        {
            return await PostAsync<IntercomStatisticHashSyncV1RequestMessage, IntercomStatisticHashSyncV1ResponseMessage>(
                "/api/V1/Importer/Hash/IntercomStatistic/Sync",
                request, 20000, Headers_Get(), true);
        }

        public async Task<HttpCallResult<DataPushV1ResponseMessage>> DataPushAsync(DataPushV1RequestMessage request)
        {
            return await PostAsync<DataPushV1RequestMessage, DataPushV1ResponseMessage>(
                "/api/V1/Importer/Data/Push",
                request, 20000, Headers_Get(), true);
        }

        public async Task<HttpCallResult<PaymentHashSyncV1ResponseMessage>> IntercomStatisticHashSyncAsync(
            PaymentHashSyncV1RequestMessage request)
        {
            return await PostAsync<PaymentHashSyncV1RequestMessage, PaymentHashSyncV1ResponseMessage>(
                "/api/V1/Importer/Hash/IntercomStatistic/Sync",
                request, 20000, Headers_Get(), true);
        }
    }
}
