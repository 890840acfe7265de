/*
 * Runs application-level start-up and status reporting. Initialise subscribes to status requests
 * and records a process-started event, and each status request then queues application-version and
 * uptime events and publishes them together. Uptime is measured from a start instant shared by
 * every instance. The class also XORs byte arrays with the site code and then the interface code.
 */
using DorriBex.Device.ZIU.Entervo.Interfaces;
using NodaTime;
using Microsoft.Extensions.Logging;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.DeviceLib.Attributes;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public class ApplicationService : IApplicationService, IApplicationObfusticationProvider
    {
        private static readonly Instant _startInstant;
        private readonly ILogger _logger;
        private readonly IClock _clock;
        private readonly IObfusticationProvider _obfusticationProvider;
        private readonly ITopicSubscriber _topicSubscriber;
        private readonly IZiuEventService _eventService;
        private readonly IAppSettings _appSettings;

        /// <summary>
        /// The static constructor runs once, before the type is first used, so every scoped
        /// instance measures uptime from the same instant rather than from its own creation.
        /// </summary>
        static ApplicationService()
        {
            _startInstant = SystemClock.Instance.GetCurrentInstant();
        }

        public ApplicationService(ILogger logger,
            IClock clock,
            IObfusticationProvider obfusticationProvider,
            ITopicSubscriber topicSubscriber,
            IZiuEventService eventService,
            IAppSettings appSettings)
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
            // The lambda's parameter is ignored, so any StatusRequestTopic triggers the same
            // report.
            _topicSubscriber.Subscribe<StatusRequestTopic>(StatusRequestTopic =>
            {
                RequestStatusMessage();
            });

            // Add an application start up event
            _eventService.EventAdd(ZiuEventEnum.ProcessStarted, _appSettings.AppVersion);

            _logger.LogDebug("ApplicationService Initialised");
        }

        private void RequestStatusMessage()
        {
            _logger.LogDebug("RequestStatusMessage");
            Duration uptime = _clock.GetCurrentInstant() - _startInstant;
            // Both events are deferred and then sent in one PublishDeferred call, so the version
            // and uptime of one request go out together. An uptime of 1 day 2 h 3 min 4 s formats
            // as "1:02:03:04", and the leading - only appears for a negative duration.
            _eventService.EventAddDefer(ZiuEventEnum.StatusApplication, _appSettings.AppVersion);
            _eventService.EventAddDefer(ZiuEventEnum.StatusUptime, uptime.ToString(@"-D:hh:mm:ss", null));
            _eventService.PublishDeferred();
        }

        public byte[] Obfusticate(byte[] bytes)
        {
            // The site code is applied first and the interface code second, each through the
            // provider's Xor.
            bytes = _obfusticationProvider.Xor(bytes, _appSettings.SiteCode);
            return _obfusticationProvider.Xor(bytes, _appSettings.InterfaceCode);
        }
    }
}
