/*
 * Scoped setting sync in which the base class drives the exchange. The base calls the API
 * service's SettingSyncAsync through ApiMethod and hands the response to Response_Process. That
 * method passes a non-empty settings list to the settings process service in a fresh scope.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Commend.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.ZIULib.Messages.DataV1;

namespace DorriBex.Device.ZIU.Commend.Services
{
	[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
	public class SettingSyncService : SettingSyncServiceBase<ISettingSyncService, SettingSyncV1RequestMessage, SettingSyncV1ResponseMessage>, ISyncService, ISettingSyncService
	{
		readonly ILogger _logger;
		readonly IAPIService _apiService;

		public SettingSyncService(IServiceProvider serviceProvider, ILogger logger, IAPIService apiService) : base(serviceProvider, logger)
		{
			_logger = logger;
			_apiService = apiService;
		}

		public void Initialise()
		{
			base.InitialiseBase();
			_logger.LogDebug("SettingSyncService Initialised");
		}

		protected override Func<SettingSyncV1RequestMessage, Task<HttpCallResult<SettingSyncV1ResponseMessage>>> ApiMethod
		{
			// The base class invokes this delegate to make the API call, so the request and
			// response types come from SettingSyncAsync's signature.
			get { return _apiService.SettingSyncAsync; }
		}

		protected override bool Response_Process(SettingSyncV1ResponseMessage response)
		{
			using (var scope = _serviceProvider.CreateScope())
			{
				var service = scope.ServiceProvider.GetRequiredService<ISettingsProcessService>();

				// A null or empty Settings list is not an error: nothing is processed and true is
				// still returned.
				if (response.Settings != null && response.Settings.Count > 0)
				{
					service.Process(response.Settings);
				}

				return true;
			}
		}
	}
}
