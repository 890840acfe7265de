/*
 * Turns app-state topics into mobile events that are posted to the API's event endpoint through
 * the queue service. Initialise subscribes four topic types. Each goes to a handler that reads the
 * current Bluetooth or location state, or the topic's devices, and calls Queue. Queue drops events
 * while no user is logged in. Otherwise it builds an EventProcessRequest stamped with the current
 * instant and the stored token, user and install identifiers.
 */
using DorriBex.CommonLib.Extensions;
using NodaTime;
using System;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Event;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using System.Linq;

namespace DorriBex.Mobile.Application.User.Droid.Services;

[RegisterTransient]
public class EventService : IEventService, IAutoInitialise
{
    private readonly IQueueService _queueService;
    private readonly IPermissionProvider _permissionProvider;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IBluetoothController _bluetoothController;
    private readonly IAppContext _appContext;
    /// <summary>
    /// Driver-device events are queued only while the clock reads earlier than this instant; after
    /// it, OnDriverDeviceTopic does nothing.
    /// </summary>
    private readonly Instant _driverDeviceCutOffDate = Instant.FromUtc(2020, 08, 20, 0, 0);

    public EventService(
        IQueueService queueService,
        IPermissionProvider permissionProvider,
        ISettingsRepository settingsRepository,
        IBluetoothController bluetoothController,
        IAppContext appContext)
    {
        _queueService = queueService;
        _permissionProvider = permissionProvider;
        _settingsRepository = settingsRepository;
        _bluetoothController = bluetoothController;
        _appContext = appContext;
    }

    /// <summary>
    /// Each subscription receives the EventService instance as c and the published topic as t, so
    /// the handlers run on that instance.
    /// </summary>
    private static void Initialise(ITopicSubscriber<EventService, IEventService> topicSubscriber)
    {
        topicSubscriber.Subscribe<BluetoothStateChangeTopic>((c, t) => c.OnBluetoothStateChangeTopic(t));
        topicSubscriber.Subscribe<LocationServicesStateChangeTopic>((c, t) => c.OnLocationServicesStateChangeTopic(t));
        topicSubscriber.Subscribe<InitialScanReceivedTopic>((c, t) => c.OnInitialScanReceivedTopic(t));
        topicSubscriber.Subscribe<DriverDeviceTopic>((c, t) => c.OnDriverDeviceTopic(t));
    }

    /// <summary>
    /// The topic payload is not read. The event reflects the controller's state at handling time,
    /// and any state other than Disabled counts as enabled.
    /// </summary>
    public void OnBluetoothStateChangeTopic(BluetoothStateChangeTopic topic)
    {
        if (_bluetoothController.State_Get() == BluetoothStateEnum.Disabled)
        {
            Queue(MobileEventEnum.BluetoothDisabled);
        }
        else
        {
            Queue(MobileEventEnum.BluetoothEnabled);
        }
    }

    public void OnLocationServicesStateChangeTopic(LocationServicesStateChangeTopic topic)
    {
        // This also ignores the topic and asks the permission provider, so anything it reports as
        // not granted becomes LocationDisabled.
        if (_permissionProvider.IsGranted(BusinessPermissionEnum.LocationServices))
        {
            Queue(MobileEventEnum.LocationEnabled);
        }
        else
        {
            Queue(MobileEventEnum.LocationDisabled);
        }
    }

    public void OnInitialScanReceivedTopic(InitialScanReceivedTopic topic)
    {
        Queue(MobileEventEnum.InitialScanReceived);
    }

    public void OnDriverDeviceTopic(DriverDeviceTopic topic)
    {
        if (SystemClock.Instance.GetCurrentInstant() < _driverDeviceCutOffDate)
        {
            // Distinct drops repeated device strings, so a topic listing the same device twice
            // queues one event. Each event carries the device in ExtraData and has no site.
            foreach (var device in topic.Devices.Distinct())
            {
                Queue(MobileEventEnum.DriverDevice, null, device);
            }
        }
    }

    private void Queue(MobileEventEnum eventType)
    {
        Queue(eventType, null, null);
    }

    private void Queue(MobileEventEnum eventType, SiteGuid? siteGuid, string? extraData)
    {
        // Events raised while logged out are discarded, not held for later.
        if (!_appContext.UserLoggedIn) return;

        string url = _settingsRepository.ApiServiceUrl + "/V1/Event/Process";
        EventProcessRequest request = new EventProcessRequest
        {
            Event = eventType,
            Instant = SystemClock.Instance.GetCurrentInstant(),
            Token = _settingsRepository.User_Token,
            UserGuid = _settingsRepository.User_Guid,
            SiteGuid = siteGuid,
            ExtraData = extraData,
            InstallId = _settingsRepository.InstallGuid
        };

        _queueService.QueueMessage(url, request);
    }
}
