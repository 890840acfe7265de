/*
 * Registers a scoped provisioning service whose work comes from ProvisioningServiceBase, adding
 * only that IoT is used and a static Initialise that passes this type and IProvisioningService to
 * the base's InitialiseBase.
 */
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;

namespace DorriBex.Device.Zdu.Services;

[RegisterScoped]
public class ProvisioningService : ProvisioningServiceBase, IAutoInitialise
{
    public ProvisioningService(ILogger logger, IServiceProvider serviceProvider) : base(serviceProvider, logger)
    {
    }

    protected override bool UseIot => true;

    protected static void Initialise(IScopedTopicSubscriber scopedTopicSubscriber, ILogger logger)
    {
        InitialiseBase<ProvisioningService, IProvisioningService>(scopedTopicSubscriber, logger);
    }
}
