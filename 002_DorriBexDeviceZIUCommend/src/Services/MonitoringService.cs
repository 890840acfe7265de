/*
 * Device monitoring service whose work comes from MonitoringServiceBase; Initialise runs the base
 * setup for IMonitoringService and then logs completion.
 */
using System;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Services
{
	public class MonitoringService : MonitoringServiceBase, IMonitoringService
	{
		public MonitoringService(IServiceProvider serviceProvider, ILogger logger) : base(serviceProvider, logger)
		{
		}

		public void Initialise()
		{
			base.Initialise<IMonitoringService>();
			_logger.LogDebug("MonitoringService Initialised");
		}
	}
}
