/*
 * Moves locally stored device data to the cloud and turns cloud requests into local topics.
 * Initialise registers bus handlers that republish facility, device, tariff, history and
 * process-now requests as topics, and routes the four data-change topics to the base class's
 * HasNewData. When the base class calls SyncData, events and temperature and system monitoring
 * records are sent first as bus messages. After that, the registered IEntervoSyncService
 * implementations fill size-limited batches that are pushed through the API service until none
 * reports more data. Stored records are deleted only after their send succeeds.
 */
using DorriBex.Common.ZIULib.BusObjects;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Enumerations;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Device.ZIU.Entervo.Topics;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
    public class CloudService : CloudServiceBase, ICloudService
    {
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly ILogger _logger;
        private readonly IAppSettings _appSettings;
        private readonly IAPIService _apiService;
        private readonly ICustomSerialization _customSerialization;
        private readonly IServiceProvider _serviceProvider;
        private readonly ITopicPublisher _topicPublisher;
        private readonly IScopedTopicSubscriber _topicSubscriber;

        public CloudService(IServiceProvider serviceProvider,
            ILogger logger,
            IAppSettings appSettings,
            IAPIService apiService,
            ICustomSerialization customSerialization,
            IProvisioningConfig provisioningConfig,
            IScopedTopicSubscriber topicSubscriber,
            ITopicPublisher topicPublisher)
            : base(serviceProvider, logger)
        {
            _provisioningConfig = provisioningConfig;
            _logger = logger;
            _appSettings = appSettings;
            _apiService = apiService;
            _customSerialization = customSerialization;
            _serviceProvider = serviceProvider;
            _topicPublisher = topicPublisher;
            _topicSubscriber = topicSubscriber;
        }

        /// <summary>
        /// All bus handlers and topic subscriptions are registered before the base
        /// Initialise&lt;ICloudService&gt;() call.
        /// </summary>
        public void Initialise()
        {
            Subscribe<ICloudService, ProcessNowBusObject>(ProcessNow);
            Subscribe<ICloudService, FacilityInfoRequestBusObject>(FacilityRequest);
            Subscribe<ICloudService, DeviceInfoRequestBusObject>(DeviceRequest);
            Subscribe<ICloudService, TariffInfoRequestBusObject>(TariffRequest);
            Subscribe<ICloudService, HistoryRequestBusObject>(HistoryRequest);

            _topicSubscriber.Subscribe<ICloudService, EventChangedTopic>(HasNewData);
            _topicSubscriber.Subscribe<ICloudService, TemperatureMonitoringChangedTopic>(HasNewData);
            _topicSubscriber.Subscribe<ICloudService, SystemMonitoringChangedTopic>(HasNewData);
            _topicSubscriber.Subscribe<ICloudService, DataChangedTopic>(HasNewData);

            Initialise<ICloudService>();

            _logger.LogDebug("CloudService Initialised");
        }

        /// <summary>
        /// Each request handler only publishes a topic and returns Complete at once, so Complete
        /// means the request was passed on, not that the work is done. The history request forwards
        /// the bus object's Object, BlockGuid and date range unchanged.
        /// </summary>
        private Task<MessageProcessResponse> HistoryRequest(HistoryRequestBusObject busObject)
        {
            _topicPublisher.Publish<ProcessHistoryTopic>(new ProcessHistoryTopic(busObject.Object, busObject.BlockGuid, busObject.FromDateTime, busObject.ToDateTime));
            return Task.FromResult(MessageProcessResponse.Complete);
        }

        private Task<MessageProcessResponse> ProcessNow(ProcessNowBusObject busObject)
        {
            _topicPublisher.Publish<ProcessNowTopic>(new ProcessNowTopic(busObject.ProcessType));
            return Task.FromResult(MessageProcessResponse.Complete);
        }

        private Task<MessageProcessResponse> FacilityRequest(FacilityInfoRequestBusObject busObject)
        {
            _topicPublisher.Publish<FacilitiesRequestTopic>(new FacilitiesRequestTopic());
            return Task.FromResult(MessageProcessResponse.Complete);
        }

        private Task<MessageProcessResponse> DeviceRequest(DeviceInfoRequestBusObject busObject)
        {
            _topicPublisher.Publish<DevicesRequestTopic>(new DevicesRequestTopic());
            return Task.FromResult(MessageProcessResponse.Complete);
        }

        private Task<MessageProcessResponse> TariffRequest(TariffInfoRequestBusObject busObject)
        {
            _topicPublisher.Publish<TariffsRequestTopic>(new TariffsRequestTopic());
            return Task.FromResult(MessageProcessResponse.Complete);
        }

        /// <summary>
        /// Returns false without sending anything unless the device is both provisioned and
        /// provisioned for IoT. Otherwise it returns true even when a bus send or a data push
        /// fails. The result of SyncBusObjects is not checked, so the batch loop still runs after a
        /// failed bus send.
        /// </summary>
        protected override async Task<bool> SyncData()
        {
            if (!_provisioningConfig.IsProvisioned)
            {
                return false;
            }

            if (!_provisioningConfig.ProvisionedForIot)
            {
                return false;
            }

            await SyncBusObjects();
            while(true)
            {
                // Each pass gets a new context whose byte limit is SyncMaxObjectLengthKB * 1000,
                // so a setting of 64 gives 64000, and whose object count is capped at
                // SyncMaxObjectCount.
                EntervoSync.SyncContext context = new(_appSettings.SyncMaxObjectLengthKB * 1000, _appSettings.SyncMaxObjectCount, _customSerialization);
                // Each batch gets its own scope, so the sync services and what they resolve are
                // created fresh per pass and disposed when the pass ends.
                using (var scope = _serviceProvider.CreateScope())
                {
                    var syncServices = scope.ServiceProvider.GetServices<IEntervoSyncService>().ToList();
                    // Services are asked in the order they are resolved. Once one leaves
                    // HasMoreData set, the batch is full and the remaining services wait for the
                    // next pass.
                    foreach (var service in syncServices)
                    {
                        service.Sync_Data(context);
                        if (context.HasMoreData)
                        {
                            break;
                        }
                    }

                    // An empty batch skips the push but still goes on to Sync_Success.
                    if (context.Request.HasData())
                    {
                        _logger.LogInformation("Data Upload Evt {eventCount}, Mv {movementCount}, Pay {paymentCount}",
                            context.Request.Events.Count(),
                            context.Request.Movements.Count(),
                            context.Request.Payments.Count());

                        var result = await _apiService.DataPushAsync(context.Request);
                        // A failed push breaks out before Sync_Success, so no service is told its
                        // items were sent.
                        if (!result.IsSuccessful)
                        {
                            // Exit back to IoT Messages
                            break;
                        }
                    }

                    // We have successfully sent the data, notify all services
                    foreach (var service in syncServices)
                    {
                        service.Sync_Success(context);
                    }

                    // The loop continues only while HasMoreData is set. If the limit cuts off the
                    // first batch, a second pass starts with a fresh context and a fresh scope.
                    if (!context.HasMoreData)
                    {
                        // No more data to send, exit
                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Events go first, then temperature, then system monitoring. The first failed send stops
        /// the chain, so the later kinds wait for the next sync.
        /// </summary>
        private async Task<bool> SyncBusObjects()
        {
            // Sync events
            if (!await SyncEvents())
            {
                return false;
            }

            // Sync TempMonitoring
            if (!await SyncTempMonitoring())
            {
                return false;
            }

            // Sync SysMonitoring
            if (!await SyncSysMonitoring())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the single temperature record returned by the repository is handled per call.
        /// </summary>
        private async Task<bool> SyncTempMonitoring()
        {
            DAL.DO.ZIUMonitoringTempDO? ziuMonitoringDO;
            using (var scope = _serviceProvider.CreateScope())
            {
                var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                ziuMonitoringDO = repo.ZIUMonitoringTemp_Get();
            }

            // A null result means nothing is stored, and the method then reports success.
            if (ziuMonitoringDO != null)
            {
                TemperatureMonitoringBusObject busObject = new TemperatureMonitoringBusObject
                {
                    Instant = ziuMonitoringDO.Instant,
                    Cpu = ziuMonitoringDO.CpuTemperature,
                    Gpu = ziuMonitoringDO.GpuTemperature,
                };

                // On failure the record is left in storage, so it is sent again on a later sync.
                if (!await base.MessageSend(busObject))
                {
                    return false;
                }

                // The delete uses a second scope because the first one was disposed after the
                // read.
                using (var scope = _serviceProvider.CreateScope())
                {
                    var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    repo.ZIUMonitoringTemp_Delete(ziuMonitoringDO);
                }
            }

            return true;
        }

        private async Task<bool> SyncEvents()
        {
            // One scope and one repository serve the whole loop. The event list is read once and
            // shrinks as batches are sent, and the loop ends when the list is empty.
            using (var scope = _serviceProvider.CreateScope())
            {
                var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                var events = repo.ZIUEvents_Get();
                while (events.Count > 0)
                {
                    // Each pass starts an empty collection limited to SyncMaxObjectLengthKB * 1000
                    // bytes.
                    EntervoSync.BusContext<DAL.DO.ZIUEventDO, ZiuEventsBusObject, ZiuEventBusObject> context = new(
                        _appSettings.SyncMaxObjectLengthKB * 1000, _customSerialization);

                    foreach (var item in events)
                    {
                        ZiuEventBusObject busObject = new()
                        {
                            EventType = item.EventType,
                            Instant = item.Instant
                        };
                        // A DorriBexId of 0 counts as unset and is not copied, leaving DorriBexId
                        // unassigned on the bus object.
                        if (item.DorriBexId != default(long))
                        {
                            busObject.DorriBexId = item.DorriBexId;
                        }
                        busObject.Data = item.Data;

                        // When AddMessage returns false, the batch ends; the items still in the
                        // list go into the next pass.
                        if (!context.AddMessage(busObject, item))
                        {
                            break;
                        }
                    }

                    if (context.BusCollection.Items.Any())
                    {
                        if (!await base.MessageSend(context.BusCollection))
                        {
                            return false;
                        }
                    }

                    // Only items in SentItems are removed from the list and deleted from the
                    // repository, and only after the send has succeeded. A failed send returns
                    // before this step, so every unsent event stays stored.
                    foreach (var item in context.SentItems)
                    {
                        events.Remove(item);
                        repo.ZIUEvent_Delete(item);
                    }
                }
            }
            return true;
        }

        private async Task<bool> SyncSysMonitoring()
        {
            DAL.DO.ZIUMonitoringSysDO? ziuMonitoringDO;
            using (var scope = _serviceProvider.CreateScope())
            {
                var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                ziuMonitoringDO = repo.ZIUMonitoringSys_Get();
            }

            if (ziuMonitoringDO != null)
            {
                var busObject = new SystemMonitoringBusObject
                {
                    Disk = ziuMonitoringDO.Disk,
                    Mem = ziuMonitoringDO.Mem,
                    Instant = ziuMonitoringDO.Instant
                };

                // Send the Busobject to the IoT layer, if it returns false, 
                // the service most likely has lost connection and needs to come back to the 
                // initialise state to reconnect
                if (!await base.MessageSend(busObject))
                {
                    return false;
                }

                // As with temperature records, the system record is deleted only after a
                // successful send, in a fresh scope.
                using (var scope = _serviceProvider.CreateScope())
                {
                    var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    repo.ZIUMonitoringSys_Delete(ziuMonitoringDO);
                }
            }

            return true;
        }
    }
}
