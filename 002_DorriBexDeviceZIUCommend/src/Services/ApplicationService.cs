/*
 * Records a startup event when initialised and answers each status request topic with version and
 * uptime events. It also XOR-masks byte arrays using the interface code. Uptime is measured from a
 * static instant taken once per process, not per scoped instance. The status events are queued as
 * deferred and then published together.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.ZIULib.Enumerations;
using System;
using NodaTime;

namespace DorriBex.Device.ZIU.Commend.Services
{
    [ServiceLifeTimeMustBeAttribute(ServiceLifetime.Scoped)]
    public class ApplicationService : IApplicationService, IApplicationObfusticationProvider
    {
        /// <summary>
        /// Static and taken from SystemClock in the static constructor, so uptime counts from the
        /// first use of the type in the process and not from each new scoped instance.
        /// </summary>
        private static readonly Instant _startInstant;
        private readonly ILogger _logger;
        private readonly IClock _clock;
        private readonly IObfusticationProvider _obfusticationProvider;
        private readonly ITopicSubscriber _topicSubscriber;
        private readonly IZiuEventService _eventService;
        private readonly IAppSettings _appSettings;

        static ApplicationService()
        {
            _startInstant = SystemClock.Instance.GetCurrentInstant();
        }

        public ApplicationService(ILogger logger, IClock clock, IObfusticationProvider obfusticationProvider,
            ITopicSubscriber topicSubscriber, IZiuEventService eventService, IAppSettings appSettings)
        {
            _logger = logger;
            _clock = clock;
            _obfusticationProvider = obfusticationProvider;
            _topicSubscriber = topicSubscriber;
            _eventService = eventService;
            _appSettings = appSettings;
        }

        public void Initialise()
        {
            // Each StatusRequestTopic message ignores its payload and triggers
            // RequestStatusMessage.
            _topicSubscriber.Subscribe<StatusRequestTopic>(_ => RequestStatusMessage());

            _eventService.EventAdd(ZiuEventEnum.CommendStartup);

            _logger.LogDebug("ApplicationService Initialised");
        }

        private void RequestStatusMessage()
        {
            // Elapsed time between the injected clock and the static start. For example, a start
            // at 10:00:00 and a request the next day at 12:30:15 give 1 day 2:30:15.
            var uptime = _clock.GetCurrentInstant() - _startInstant;

            _eventService.EventAddDefer(ZiuEventEnum.VersionCommend, _appSettings.AppVersion);
            // NodaTime duration pattern: whole days, then hours, minutes and seconds within the
            // day. A sign appears only when the value is negative, so the example above becomes
            // "1:02:30:15".
            _eventService.EventAddDefer(ZiuEventEnum.UptimeCommend, uptime.ToString(@"-D:hh:mm:ss", null));
            // Both deferred events are sent together here, in one publish.
            _eventService.PublishDeferred();
        }

        public byte[] Obfusticate(byte[] bytes)
        {
            // The interface code serves as the XOR key, so the same bytes give different output on
            // interfaces with different codes.
            return _obfusticationProvider.Xor(bytes, _appSettings.InterfaceCode);
        }
    }
}
