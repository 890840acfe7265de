/*
 * Records a StartUp event when initialised. It answers each StatusRequestTopic by deferring
 * version, running-time and peripheral-input events and then publishing them together. It also
 * exposes Obfusticate, which applies Xor with the site code and then the door code.
 */
using System;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Device.Shared;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services
{
    [RegisterScoped<IApplicationService>]
    [RegisterScoped<IApplicationObfusticationProvider>]
    public class ApplicationService : IApplicationService, IApplicationObfusticationProvider, IAutoInitialise
    {
        private readonly ILogger _logger;
        private readonly IClock _clock;
        private readonly IObfusticationProvider _obfusticationProvider;
        private readonly IZduEventService _eventService;
        private readonly IAppSettings _appSettings;
        private readonly IPeripheral _peripheral;

        /// <summary>
        /// Set by the static constructor when the type is first used, so running time is measured
        /// from that point and is shared by all scoped instances.
        /// </summary>
        private static readonly Instant _startInstant;

        static ApplicationService()
        {
            _startInstant = SystemClock.Instance.GetCurrentInstant();
        }

        public ApplicationService(ILogger logger, IClock clock, IObfusticationProvider obfusticationProvider, 
            IZduEventService eventService, IAppSettings appSettings, IPeripheral peripheral)
        {
            _logger = logger;
            _clock = clock;
            _obfusticationProvider = obfusticationProvider;
            _eventService = eventService;
            _appSettings = appSettings;
            _peripheral = peripheral;
        }
        
        /// <summary>
        /// The handler is a static lambda, so it reaches the instance only through the subscriber's
        /// argument and captures nothing.
        /// </summary>
        private static void Initialise(ITopicSubscriber<ApplicationService, IApplicationService> topicSubscriber, IZduEventService eventService, ILogger logger)
        {
            topicSubscriber.Subscribe<StatusRequestTopic>(static (x, _) => x.RequestStatusMessage());

            eventService.EventAdd(ZduEventEnum.StartUp);

            logger.LogDebug("ApplicationService Initialised");
        }

        public byte[] Obfusticate(byte[] bytes)
        {
            var result = _obfusticationProvider.Xor(bytes, _appSettings.SiteCode);

            return _obfusticationProvider.Xor(result, _appSettings.DoorCode);
        }

        private void RequestStatusMessage()
        {
            _logger.LogDebug("Status Request");

            var now = _clock.GetCurrentInstant();
            var runningTime = now - _startInstant;

            _eventService.EventAddDefer(ZduEventEnum.VersionInfo, _appSettings.AppVersion);
            // The pattern prints whole days, then hours, minutes and seconds, with a sign only
            // when negative; for example, 1 day 2h 3m 4s becomes "1:02:03:04".
            _eventService.EventAddDefer(ZduEventEnum.RunningTime, runningTime.ToString("-D:hh:mm:ss", null));
            // Formats the input state as binary padded to eight digits, so 5 becomes "0b00000101".
            // PadLeft never truncates, so values wider than eight bits print in full.
            _eventService.EventAddDefer(ZduEventEnum.PeripheralState, "0b" + Convert.ToString(_peripheral.InputStateCurrent, 2).PadLeft(8, '0'));

            _eventService.PublishDeferred();
        }
    }
}
