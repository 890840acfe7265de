/*
 * Supplies the cloud connection details for the Entervo importer on top of APIServiceBase: the
 * cloud and log hosts from app settings, a fixed provisioning path, an optional proxy and a
 * site/interface header pair. Each sync method posts one typed request to its own importer path
 * through the base PostAsync. Every one passes the same 20000 value, the shared headers and a true
 * flag, and returns the base's HttpCallResult. Log uploads go through UploadFileAsync with a wider
 * header set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using DorriBex.Common.ZIULib.BusObjects;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Common.Device.TransportLib.Model;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Responses;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using System.Net;
using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
    public class APIService : APIServiceBase, IAPIService
    {
        private readonly IAppSettings _appSettings;
        private readonly IWebProxy? _webProxy;

        protected override string CloudHost => _appSettings.CloudHost;
        protected override string LogHost => _appSettings.LogHost;
        protected override string ProvisioningEndpoint => "/api/V1/Importer/Provisioning";
        protected override IWebProxy? Proxy => _webProxy;

        public APIService(IServiceProvider serviceProvider,
            ILogger logger,
            IAppSettings appSettings)
            : base(serviceProvider, logger)
        {
            _appSettings = appSettings;
            // The proxy is only built when ProxyUri has text. With a null or empty value it stays
            // null, so Proxy reports no proxy. A non-empty value that is not a valid URI makes the
            // WebProxy constructor throw, and construction of the service fails.
            if (!string.IsNullOrEmpty(_appSettings.ProxyUri))
            {
                _webProxy = new WebProxy(_appSettings.ProxyUri);
            }
        }

        /// <summary>
        /// Log uploads carry hardware and app version headers as well as the site and interface
        /// codes that Headers_Get sends; the numeric codes are sent as their ToString text.
        /// </summary>
        public Task<FileUploadResponse> LogFileUploadAsync(string file)
        {
            // Add the headers required for processing
            Dictionary<string, string> headers = new()
            {
                ["X-InterfaceCode"] = _appSettings.InterfaceCode.ToString(),
                ["X-SiteCode"] = _appSettings.SiteCode.ToString(),
                ["X-Hardware"] = _appSettings.HardwareVersion,
                ["X-Version"] = _appSettings.AppVersion
            };
            return UploadFileAsync("/Logging/Importer/Interface", file, headers);
        }

        /// <summary>
        /// A fresh dictionary is built on each call, so a caller that adds to or changes the
        /// returned headers does not affect later requests.
        /// </summary>
        protected override Dictionary<string, string> Headers_Get()
        {
            return new Dictionary<string, string>
            {
                ["X-SiteCode"] = _appSettings.SiteCode.ToString(),
                ["X-InterfaceCode"] = _appSettings.InterfaceCode.ToString()
            };
        }

        public async Task<HttpCallResult<SettingSyncV1ResponseMessage>> SettingSyncAsync(SettingSyncV1RequestMessage request)
            => await PostAsync<SettingSyncV1RequestMessage, SettingSyncV1ResponseMessage>("/api/V1/Importer/Settings/Sync", request, 20000, Headers_Get(), true);

        public async Task<HttpCallResult<EventHashSyncV1ResponseMessage>> EventHashSyncAsync(EventHashSyncV1RequestMessage request)
            => await PostAsync<EventHashSyncV1RequestMessage, EventHashSyncV1ResponseMessage>("/api/V1/Importer/Hash/Event/Sync", request, 20000, Headers_Get(), true);

        public async Task<HttpCallResult<MovementHashSyncV1ResponseMessage>> MovementHashSyncAsync(MovementHashSyncV1RequestMessage request)
            => await PostAsync<MovementHashSyncV1RequestMessage, MovementHashSyncV1ResponseMessage>("/api/V1/Importer/Hash/Movement/Sync", request, 20000, Headers_Get(), true);

        public async Task<HttpCallResult<PaymentHashSyncV1ResponseMessage>> PaymentHashSyncAsync(PaymentHashSyncV1RequestMessage request)
             => await PostAsync<PaymentHashSyncV1RequestMessage, PaymentHashSyncV1ResponseMessage>("/api/V1/Importer/Hash/Payment/Sync", request, 20000, Headers_Get(), true);

        public async Task<HttpCallResult<DataPushV1ResponseMessage>> DataPushAsync(DataPushV1RequestMessage request)
             => await PostAsync<DataPushV1RequestMessage, DataPushV1ResponseMessage>("/api/V1/Importer/Data/Push", request, 20000, Headers_Get(), true);
    }
}
