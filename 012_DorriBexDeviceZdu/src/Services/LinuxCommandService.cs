/*
 * Provides the Linux form of IOSCommandService by passing its dependencies to
 * LinuxCommandServiceBase. It adds a static Initialise step that hands the scoped topic subscriber
 * to the base class's generic Init, using this class and the interface as type arguments, and then
 * logs.
 */
using Microsoft.Extensions.Logging;
using System;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.CommonLib;
using DorriBex.CommonLib.Attributes;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services;

/// <summary>
/// Names Scoped and Transient as the lifetimes this service must be registered with.
/// </summary>
[ServiceLifeTimeMustBe(Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped, Microsoft.Extensions.DependencyInjection.ServiceLifetime.Transient)]
public class LinuxCommandService : LinuxCommandServiceBase, IOSCommandService, IAutoInitialise
{
    public LinuxCommandService(IServiceProvider serviceProvider, ILogger logger, IZduEventService eventService, IScopedTopicSubscriber topicSubscriber) : base(serviceProvider, logger, eventService, topicSubscriber)
    {
    }

    private static void Initialise(IScopedTopicSubscriber topicSubscriber, ILogger logger)
    {
        // Both type arguments are fixed here, so the base Init call is tied to this concrete class
        // and IOSCommandService.
        LinuxCommandService.Init<LinuxCommandService, IOSCommandService>(topicSubscriber);

        logger.LogDebug("LinuxCommandService Initialised");
    }
}
