/*
 * Adapts the shared monitoring base to this device: Initialise runs the base initialisation with
 * IMonitoringService as its type argument, then logs that monitoring is ready.
 */
using System;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    public class MonitoringService : MonitoringServiceBase, IMonitoringService
    {
        public MonitoringService(IServiceProvider serviceProvider, ILogger logger)
            : base(serviceProvider, logger)
        {
        }

        public void Initialise()
        {
            base.Initialise<IMonitoringService>();
            _logger.LogDebug("MonitoringService Initialised");
        }
    }
}
