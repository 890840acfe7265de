using System;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Services.Base;

namespace DorriBex.Device.ZIU.Commend.Services
{
    /// <summary>
    /// Provisions the unit with the cloud (APIService's provisioning endpoint) and connects it to the IoT hub.
    /// </summary>
    public class ProvisioningService : ProvisioningServiceBase
    {
        public ProvisioningService(ILogger logger, IServiceProvider serviceProvider)
            : base(serviceProvider, logger)
        {
        }

        protected override bool UseIot => true;
    }
}
