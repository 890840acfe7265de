/*
 * Windows variant of the OS command service whose behaviour comes from WindowsCommandServiceBase;
 * its static Initialise passes this type and IOSCommandService to the base's Init with the scoped
 * topic subscriber, then logs a debug message.
 */
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services;

public class WindowsCommandService : WindowsCommandServiceBase, IOSCommandService, IAutoInitialise
{
    public WindowsCommandService(IServiceProvider serviceProvider, ILogger logger, IZduEventService eventService, IScopedTopicSubscriber topicSubscriber) : base(serviceProvider, logger, eventService, topicSubscriber)
    {
    }

    private static void Initialise(IScopedTopicSubscriber topicSubscriber, ILogger logger)
    {
        Init<WindowsCommandService, IOSCommandService>(topicSubscriber);
        logger.LogDebug("WindowsCommandService Initialised");
    }
}
