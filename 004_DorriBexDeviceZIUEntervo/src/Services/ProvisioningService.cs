using System;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    /// <summary>
    /// ProvisioningService Class
    /// </summary>
    public class ProvisioningService : ProvisioningServiceBase
    {
        /// <summary>
        /// Held but not read by any member shown here.
        /// </summary>
        private readonly IAppSettings _appSettings;

        /// <summary>
        /// ProvisioningService Constructor
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="logger"></param>
        /// <param name="serviceProvider"></param>
        public ProvisioningService(IAppSettings appSettings, ILogger<ProvisioningService> logger, IServiceProvider serviceProvider)
            : base(serviceProvider, logger)
        {
            _appSettings = appSettings;
        }

        /// <summary>
        /// UseIot Property
        /// </summary>
        protected override bool UseIot => true;
    }
}
