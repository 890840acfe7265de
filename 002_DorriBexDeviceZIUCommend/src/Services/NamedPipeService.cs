/*
 * Named pipe host bound to a fixed pipe name, with commands dispatched by the base class to
 * INamedPipeCommandService; its interface methods forward to the base Initialise and Stop.
 */
using Microsoft.Extensions.Logging;
using System;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Services
{
	public class NamedPipeService : NamedPipeServiceBase<INamedPipeCommandService>, INamedPipeService
	{
        const string _pipeName = "ziu.commend.ipc";

        /// <summary>
        /// Static, and read only when the DI constructor passes it to the base, so it has to be set
        /// before that constructor runs.
        /// </summary>
        public static bool Log { get; set; }

        public NamedPipeService(ILogger logger, IServiceProvider serviceProvider) : base(_pipeName, Log, logger, serviceProvider)
        {
		}

		public NamedPipeService() : base(_pipeName)
		{
		}

		System.Threading.Tasks.Task INamedPipeService.Initialise()
		{
			return base.Initialise();

		}

		void INamedPipeService.Stop()
		{
			base.Stop();
		}
	}
}
