/*
 * Configures the shared named-pipe server base with the fixed pipe name for this device. The DI
 * constructor also passes the logger, the service provider and the static Log flag, whose value is
 * copied at construction time. The explicit interface members forward Initialise and Stop to the
 * base.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    public class NamedPipeService : NamedPipeServiceBase<INamedPipeCommandService>, INamedPipeService
    {
        /// <summary>
        /// Read only when the DI constructor runs, so changing it later does not affect an instance
        /// already built.
        /// </summary>
        public static bool Log { get; set; }

        private const string _pipeName = "ziu.entervo.ipc";

        public NamedPipeService(ILogger logger, IServiceProvider serviceProvider)
            : base(_pipeName, Log, logger, serviceProvider)
        {
        }

        public NamedPipeService()
            : base(_pipeName)
        {
        }

        Task INamedPipeService.Initialise()
        {
            return base.Initialise();
        }

        void INamedPipeService.Stop()
        {
            base.Stop();
        }
    }
}
