/*
 * Runs the named-pipe server for the pipe "zdu.ipc" on a base class parameterised with
 * INamedPipeCommandService, the command handler type, and exposes Stop through INamedPipeService.
 */
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services;

[RegisterSingleton]
public class NamedPipeService : NamedPipeServiceBase<INamedPipeCommandService>, INamedPipeService, IAutoInitialise
{
    private const string _pipeName = "zdu.ipc";

    public NamedPipeService(ILogger logger, IServiceProvider serviceProvider) : base(_pipeName, Log, logger, serviceProvider) { }
    public NamedPipeService() : base(_pipeName) { }

    /// <summary>
    /// Read only when the DI constructor runs, so changing it later does not alter an instance
    /// already built.
    /// </summary>
    public static bool Log { get; set; } = true;

    /// <summary>
    /// Auto-initialise starts the pipe server loop.
    /// </summary>
    private new Task Initialise() => base.Initialise();

    /// <summary>
    /// Explicit implementation so callers holding INamedPipeService reach the base Stop.
    /// </summary>
    void INamedPipeService.Stop()
    {
        base.Stop();
    }
}
