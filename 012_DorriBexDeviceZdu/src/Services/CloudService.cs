/*
 * Connects the device to the cloud in both directions. Incoming IoT messages (open door, reboot,
 * status request, fast, medium and slow sync changes, de-provision) are each republished as a
 * local topic and acknowledged as completed at once. In the other direction, local change topics
 * only flag new data, and SyncData later drains the database in order: events, user movements,
 * then temperature, column and system monitoring. Each kind is sent as a bus object, and its rows
 * are deleted only after MessageSend reports success. Every sync step first requires the device to
 * be provisioned both generally and for IoT.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Enumerations;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.ZduLib.BusObjects;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Device.Zdu.DAL.DO;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Topics;

namespace DorriBex.Device.Zdu.Services;

[RegisterScopedAttribute]
public class CloudService : CloudServiceBase, ICloudService, IAutoInitialise
{
	#region FIELDS

	/// <summary>
	/// Checked at the start of SyncData and again in every sync step. Both IsProvisioned and
	/// ProvisionedForIot must be true before anything is read or sent; otherwise the step returns
	/// false.
	/// </summary>
	private readonly IProvisioningConfig _provisioningConfig;
	private readonly ILogger _logger;
	/// <summary>
	/// Used to open a fresh DI scope around each repository access, since this service holds no
	/// IDBRepository of its own.
	/// </summary>
	private readonly IServiceProvider _serviceProvider;
	private readonly ITopicPublisher _topicPublisher;
	private readonly IZduEventService _eventService;

	#endregion FIELDS

	#region CTOR

	public CloudService(IProvisioningConfig provisioningConfig, ILogger logger, IServiceProvider serviceProvider, ITopicPublisher topicPublisher,
		IZduEventService eventService) : base(serviceProvider, logger)
	{
		_provisioningConfig = provisioningConfig;
		_logger = logger;
		_serviceProvider = serviceProvider;
		_topicPublisher = topicPublisher;
		_eventService = eventService;
	}

	#endregion CTOR

	#region METHODS

	/// <summary>
	/// Wires cloud commands and local topics to this service. Cloud commands are turned into local
	/// topics, and the data topics only wake the IoT provider's sender, which syncs through
	/// CloudSyncDataTopic.
	/// </summary>
	private static void Initialise(IScopedTopicSubscriber topicSubscriber, IIotProvider iotProvider, ILogger logger)
	{
		// Cloud commands: each handler below republishes the command as a local topic without
		// reading the message payload.
		iotProvider.Subscribe<CloudService, ICloudService, OpenDoorBusObject>(x => x.ProcessOpenDoor);
		iotProvider.Subscribe<CloudService, ICloudService, RebootBusObject>(x => x.ProcessReboot);
		iotProvider.Subscribe<CloudService, ICloudService, StatusRequestBusObject>(x => x.ProcessStatusRequest);
		iotProvider.Subscribe<CloudService, ICloudService, FastSyncDataChangedBusObject>(x => x.ProcessFastSyncDataChanged);
		iotProvider.Subscribe<CloudService, ICloudService, MediumSyncDataChangedBusObject>(x => x.ProcessMediumSyncDataChanged);
		iotProvider.Subscribe<CloudService, ICloudService, SlowSyncDataChangedBusObject>(x => x.ProcessSlowSyncDataChanged);
		iotProvider.Subscribe<CloudService, ICloudService, DeProvisionBusObject>(x => x.ProcessDeProvision);
		// Local data topics: each handler only calls HasNewData, so the data itself goes out later
		// through SyncData.
		topicSubscriber.Subscribe<CloudService, ICloudService, UserMovementChangedTopic>(x => x.UserMovementChanged);
		topicSubscriber.Subscribe<CloudService, ICloudService, EventChangedTopic>(x => x.EventsChanged);
		topicSubscriber.Subscribe<CloudService, ICloudService, TemperatureMonitoringChangedTopic>(x => x.TemperatureMonitoringChanged);
		topicSubscriber.Subscribe<CloudService, ICloudService, SystemMonitoringChangedTopic>(x => x.SystemMonitoringChanged);
		InitialiseBase<CloudService, ICloudService>(topicSubscriber);
		logger.LogDebug("CloudService Initialised");
	}

	/// <summary>
	/// Only signals the IoT provider's sender; the actual send happens on its thread. Several
	/// signals before it wakes collapse into one sync.
	/// </summary>
	public bool EventsChanged()
	{
		return HasNewData();
	}

	// ReSharper disable once UnusedMember.Global
	public bool UserMovementChanged()
	{
		return HasNewData();
	}

	// ReSharper disable once UnusedMember.Global
	public bool ColumnMonitoringChanged()
	{
		return HasNewData();
	}

	public bool TemperatureMonitoringChanged()
	{
		return HasNewData();
	}

	public bool SystemMonitoringChanged()
	{
		return HasNewData();
	}

	/// <summary>
	/// The payload is not read, and Completed is returned as soon as Publish returns, with no
	/// awaited work. The other Process handlers follow the same pattern with their own topic.
	/// </summary>
	private Task<MessageProcessResponse> ProcessOpenDoor(OpenDoorBusObject busObject)
	{
		_topicPublisher.Publish(new OpenTopic(null));
		return Task.FromResult(MessageProcessResponse.Completed);
	}

	private Task<MessageProcessResponse> ProcessReboot(RebootBusObject busObject)
	{
		_topicPublisher.Publish(new RebootTopic());
		return Task.FromResult(MessageProcessResponse.Completed);
	}

	private Task<MessageProcessResponse> ProcessFastSyncDataChanged(FastSyncDataChangedBusObject busObject)
	{
		_topicPublisher.Publish(new FastSyncTopic());
		return Task.FromResult(MessageProcessResponse.Completed);
	}

	private Task<MessageProcessResponse> ProcessMediumSyncDataChanged(MediumSyncDataChangedBusObject busObject)
	{
		_topicPublisher.Publish(new MediumSyncTopic());
		return Task.FromResult(MessageProcessResponse.Completed);
	}

	private Task<MessageProcessResponse> ProcessSlowSyncDataChanged(SlowSyncDataChangedBusObject busObject)
	{
		_topicPublisher.Publish(new SlowSyncTopic());
		return Task.FromResult(MessageProcessResponse.Completed);
	}

	private Task<MessageProcessResponse> ProcessStatusRequest(StatusRequestBusObject busObject)
	{
		_topicPublisher.Publish(new StatusRequestTopic());
		return Task.FromResult(MessageProcessResponse.Completed);
	}

	private Task<MessageProcessResponse> ProcessDeProvision(DeProvisionBusObject busObject)
	{
		_topicPublisher.Publish(new DeProvisionedTopic());
		return Task.FromResult(MessageProcessResponse.Completed);
	}

	/// <summary>
	/// Runs the five steps in a fixed order and stops at the first false. A failed event send
	/// therefore leaves user movements and all monitoring unsent until the next call. Because each
	/// step returns true when it has nothing to send, a true result means every step either sent
	/// its data or had none.
	/// </summary>
	protected override async Task<bool> SyncData()
	{
		if (!_provisioningConfig.IsProvisioned) return false;
		if (!_provisioningConfig.ProvisionedForIot) return false;

		if (!await SyncEvents()) return false;
		if (!await SyncUserMovement()) return false;
		if (!await SyncTempMonitoring()) return false;
		if (!await SyncColMonitoring()) return false;
		if (!await SyncSysMonitoring()) return false;
		return true;
	}

	/// <summary>
	/// Handles at most one temperature record per call. It reads the record in one scope, sends it,
	/// then deletes it in a second scope. A null record counts as success. If MessageSend returns
	/// false, the record stays in the database and the false result stops SyncData.
	/// </summary>
	private async Task<bool> SyncTempMonitoring()
	{
		if (!_provisioningConfig.IsProvisioned) return false;
		if (!_provisioningConfig.ProvisionedForIot) return false;

		ZduMonitoringTempDO? zduMonitoringDO;

		using (var scope = _serviceProvider.CreateScope())
		{
			var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
			zduMonitoringDO = repo.ZduMonitoringTemp_Get();
		}

		if (zduMonitoringDO != null)
		{
			var temperatureMonitoringBusObject = new TemperatureMonitoringBusObject();
			temperatureMonitoringBusObject.Instant = zduMonitoringDO.Instant;
			temperatureMonitoringBusObject.Cpu = zduMonitoringDO.CpuTemperature;
			temperatureMonitoringBusObject.Gpu = zduMonitoringDO.GpuTemperature;

			var res = await MessageSend(temperatureMonitoringBusObject);
			if (!res) return false;
			using (var scope = _serviceProvider.CreateScope())
			{
				var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				repo.ZduMonitoringTemp_Delete(zduMonitoringDO);
			}
		}

		return true;
	}

	private async Task<bool> SyncEvents()
	{
		if (!_provisioningConfig.IsProvisioned) return false;
		if (!_provisioningConfig.ProvisionedForIot) return false;

		// Unlike the monitoring steps, one scope and one repository cover both reading and
		// deleting here. The scope stays open across the await on MessageSend.
		using var scope = _serviceProvider.CreateScope();
		var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
		var events = repo.ZduEvents_Get();
		// An empty result counts as success, so SyncData moves on to user movements.
		if (!events.Any()) return true;

		var eventsBusObject = new EventsBusObject();

		foreach (var zduEventDO in events)
		{
			var eventData = new EventBusObject();
			eventData.EventType = zduEventDO.EventType;
			eventData.Instant = zduEventDO.Instant;
			// A DorriBexId of 0 leaves the field unset on the outgoing item.
			if (zduEventDO.DorriBexId != 0) eventData.DorriBexId = zduEventDO.DorriBexId;
			eventData.Data = zduEventDO.Data;
			eventsBusObject.Items.Add(eventData);
		}

		// All events travel in a single EventsBusObject, so delivery is all or nothing. On failure
		// none are deleted, and the same set is read again by the next SyncData.
		var res = await MessageSend(eventsBusObject);
		if (!res) return false;

		foreach (var zduEventDO in events)
		{
			repo.ZduEvent_Delete(zduEventDO);
		}

		return true;
	}

	/// <summary>
	/// Same single-record pattern as SyncTempMonitoring: a null record is success, and the record
	/// is deleted in a separate scope only after a successful send. Col7, Beacons, BeaconCount and
	/// Instant are copied across.
	/// </summary>
	private async Task<bool> SyncColMonitoring()
	{
		if (!_provisioningConfig.IsProvisioned) return false;
		if (!_provisioningConfig.ProvisionedForIot) return false;

		ZduMonitoringColDO? zduMonitoringDO;

		using (var scope = _serviceProvider.CreateScope())
		{
			var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
			zduMonitoringDO = repo.ZduMonitoringCol_Get();
		}

		if (zduMonitoringDO != null)
		{
			var columnMonitoringBusObject = new ColumnMonitoringBusObject();
			columnMonitoringBusObject.Col7 = zduMonitoringDO.Col7;
			columnMonitoringBusObject.Beacons = zduMonitoringDO.Beacons;
			columnMonitoringBusObject.BeaconCount = zduMonitoringDO.BeaconCount;
			columnMonitoringBusObject.Instant = zduMonitoringDO.Instant;
			var res = await MessageSend(columnMonitoringBusObject);
			if (!res) return false;
			using (var scope = _serviceProvider.CreateScope())
			{
				var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				repo.ZduMonitoringCol_Delete(zduMonitoringDO);
			}
		}

		return true;
	}

	/// <summary>
	/// Same single-record pattern as the other monitoring steps, copying Disk, Mem and Instant. As
	/// the last step, its result decides whether SyncData returns true.
	/// </summary>
	private async Task<bool> SyncSysMonitoring()
	{
		if (!_provisioningConfig.IsProvisioned) return false;
		if (!_provisioningConfig.ProvisionedForIot) return false;

		ZduMonitoringSysDO? zduMonitoringDO;

		using (var scope = _serviceProvider.CreateScope())
		{
			var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
			zduMonitoringDO = repo.ZduMonitoringSys_Get();
		}

		if (zduMonitoringDO != null)
		{
			var systemMonitoringBusObject = new SystemMonitoringBusObject();
			systemMonitoringBusObject.Disk = zduMonitoringDO.Disk;
			systemMonitoringBusObject.Mem = zduMonitoringDO.Mem;
			systemMonitoringBusObject.Instant = zduMonitoringDO.Instant;
			var res = await MessageSend(systemMonitoringBusObject);
			if (!res) return false;
			using (var scope = _serviceProvider.CreateScope())
			{
				var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				repo.ZduMonitoringSys_Delete(zduMonitoringDO);
			}
		}

		return true;
	}

	private async Task<bool> SyncUserMovement()
	{
		if (!_provisioningConfig.IsProvisioned) return false;
		if (!_provisioningConfig.ProvisionedForIot) return false;

		using var scope = _serviceProvider.CreateScope();
		var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
		// Only the movements returned by this call are sent and later deleted. Any rows this call
		// leaves out stay in the database for a later SyncData.
		var userMovements = repo.UserMovements_Get(100);
		if (!userMovements.Any()) return true;

		var userMovementsBusObject = new UserMovementsBusObject();

		foreach (var userMovement in userMovements)
		{
			var userMovementData = new UserMovementBusObject();
			userMovementData.Instant = userMovement.Instant;
			userMovementData.MovementType = userMovement.MovementType;
			userMovementData.DorriBexId = userMovement.DorriBexId;
			userMovementData.AccessGranted = userMovement.AccessGranted;
			userMovementsBusObject.Items.Add(userMovementData);
		}

		var res = await MessageSend(userMovementsBusObject);
		// A failed send returns before the delete loop, so the same movements are read and sent
		// again next time.
		if (!res) return false;

		foreach (var userMovement in userMovements)
		{
			repo.UserMovement_Delete(userMovement);
		}

		return true;
	}

	#endregion METHODS
}
