/*
 * Linux command service for this device. Initialise subscribes RebootTopic to the inherited
 * Reboot, then calls the base Init for IOSCommandService.
 */
using System;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Services
{
    public class LinuxCommandService :
        LinuxCommandServiceBase,
        IOSCommandService
    {
        private readonly IScopedTopicSubscriber _topicSubscriber;

        public LinuxCommandService(
            IServiceProvider serviceProvider,
            ILogger logger,
            IZiuEventService eventService,
            IScopedTopicSubscriber topicSubscriber
        ) : base(serviceProvider, logger,eventService, topicSubscriber)

        {
            _topicSubscriber = topicSubscriber;
        }

        public void Initialise()
        {
            // The topic's content is ignored. Any published RebootTopic triggers Reboot.
            _topicSubscriber.Subscribe<IOSCommandService, RebootTopic>(_ => Reboot());
            Init<IOSCommandService>();
        }
    }
}
