/*
 * Connects the Linux command base to the reboot topic. Initialise makes each RebootTopic message
 * call Reboot, then runs the base's generic Init for IOSCommandService.
 */
using System;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services;


public class LinuxCommandService : LinuxCommandServiceBase, IOSCommandService
{
    private readonly IScopedTopicSubscriber _topicSubscriber;

    public LinuxCommandService(IServiceProvider serviceProvider, Microsoft.Extensions.Logging.ILogger logger, IZiuEventService eventService, IScopedTopicSubscriber topicSubscriber) : base(serviceProvider, logger, eventService, topicSubscriber)
    {
        _topicSubscriber = topicSubscriber;
    }

    public void Initialise()
    {
        // The message payload is ignored, so every reboot message leads to the same Reboot call.
        _topicSubscriber.Subscribe<IOSCommandService, RebootTopic>(_ => Reboot());

        base.Init<IOSCommandService>();
    }
}
