/*
 * Connects bus messages and change topics to the cloud upload path. Initialise turns process-now
 * and history bus requests into internal topics, and sends every change topic to HasNewData.
 * SyncData first sends any pending events and monitoring readings as bus messages. It deletes each
 * local record only after MessageSend reports success. It then runs batched API pushes: every
 * registered ICommendSyncService fills one shared SyncContext per pass, the request is pushed, and
 * Sync_Success is called on each service until the context reports no more data. Each pass and
 * each repository access uses its own DI scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.ZIULib.BusObjects;
using DorriBex.Device.ZIU.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Device.ZIU.Commend.Services.CommendSync;
using DorriBex.Device.ZIU.Commend.Topics;

namespace DorriBex.Device.ZIU.Commend.Services
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped, ServiceLifetime.Transient)]
    public class CloudService :
        CloudServiceBase,
        ICloudService
    {
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly ICustomSerialization _customSerialization;
        private readonly ILogger _logger;
        private readonly IAppSettings _appSettings;
        private readonly IAPIService _apiService;
        private readonly IServiceProvider _serviceProvider;
        private readonly ITopicPublisher _topicPublisher;
        private readonly IScopedTopicSubscriber _topicSubscriber;

        public CloudService(
            IServiceProvider serviceProvider,
            ILogger logger,
            IAppSettings appSettings,
            IAPIService apiService,
            IProvisioningConfig provisioningConfig, 
            ICustomSerialization customSerialization,
            IScopedTopicSubscriber topicSubscriber,
            ITopicPublisher topicPublisher
            )
            : base(
                serviceProvider,
                logger
                )
        {
            _provisioningConfig = provisioningConfig;
            _customSerialization = customSerialization;

            _logger = logger;
            _appSettings = appSettings;
            _apiService = apiService;
            _serviceProvider = serviceProvider;
            _topicPublisher = topicPublisher;
            _topicSubscriber = topicSubscriber;
        }

        public void Initialise()
        {
            // The two bus subscriptions come from the base class. The four topic subscriptions all
            // share HasNewData as their handler, so a new data source that should trigger an
            // upload needs its topic subscribed here.
            Subscribe<ICloudService, ProcessNowBusObject>(ProcessNow);
            Subscribe<ICloudService, HistoryRequestBusObject>(HistoryRequest);
            _topicSubscriber.Subscribe<ICloudService, EventChangedTopic>(HasNewData);
            _topicSubscriber.Subscribe<ICloudService, TemperatureMonitoringChangedTopic>(HasNewData);
            _topicSubscriber.Subscribe<ICloudService, SystemMonitoringChangedTopic>(HasNewData);
            _topicSubscriber.Subscribe<ICloudService, DataChangedTopic>(HasNewData);
            Initialise<ICloudService>();

            _logger.LogDebug("CloudService Initialised");
        }

        /// <summary>
        /// Returns Complete as soon as Publish returns. No outcome of the history processing is
        /// reported back to the bus.
        /// </summary>
        private Task<Common.DeviceLib.Enumerations.MessageProcessResponse> HistoryRequest(HistoryRequestBusObject busObject)
        {
            _topicPublisher.Publish(
                new ProcessHistoryTopic(
                    busObject.Object,
                    busObject.BlockGuid,
                    busObject.FromDateTime,
                    busObject.ToDateTime
                )
            );
            return Task.FromResult(
                Common.DeviceLib.Enumerations.MessageProcessResponse.Complete
            );
        }

        private Task<Common.DeviceLib.Enumerations.MessageProcessResponse> ProcessNow(ProcessNowBusObject busObject)
        {
            // Only ProcessType is carried over to the topic. Any other content of the bus object
            // is dropped.
            _topicPublisher.Publish(new ProcessNowTopic(busObject.ProcessType));
            return Task.FromResult(
                Common.DeviceLib.Enumerations.MessageProcessResponse.Complete
            );
        }

        /// <summary>
        /// Returns false only when the device is not provisioned, or not provisioned for IoT. Once
        /// past those checks it returns true, even when a push fails and the loop is abandoned.
        /// </summary>
        protected override async Task<bool> SyncData()
        {
            if (!_provisioningConfig.IsProvisioned)
                return false;
            if (!_provisioningConfig.ProvisionedForIot)
                return false;

            // The upload loop below runs whatever this pass returns.
            await SyncBusObjects();

            while (true)
            {
                // A fresh context per batch resets the size and count limits. The limit is given
                // in KB and multiplied by 1000, so a setting of 256 allows 256000 bytes.
                var context = new SyncContext(
                    _appSettings.SyncMaxObjectLengthKB * 1000,
                    _appSettings.SyncMaxObjectCount,
                    _customSerialization);

                // Each batch resolves its sync services in a new scope, so their scoped
                // dependencies are created and disposed per batch.
                using (var scope = _serviceProvider.CreateScope())
                {
                    var syncServices = scope.ServiceProvider
                        .GetServices<ICommendSyncService>()
                        .ToList();

                    // Services fill the context in registration order. When one fills it, the
                    // remaining services are skipped for this pass. The next pass starts again
                    // from the first service.
                    foreach (var service in syncServices)
                    {
                        service.Sync_Data(context);
                        if (context.HasMoreData)
                            break;
                    }

                    // An empty request makes no API call. Sync_Success is still called below.
                    if (context.Request.HasData())
                    {
                        _logger.LogInformation("Data Upload Ics {intercomStatisticCount}",
                            context.Request.IntercomStatistics.Count());

                        var response = await _apiService.DataPushAsync(context.Request);
                        // On a failed push the loop exits before Sync_Success, so no service is
                        // told its data was accepted. The same data can be picked up on a later
                        // sync.
                        if (!response.IsSuccessful)
                            break;
                    }

                    // Every service is notified, including those skipped this pass after the
                    // context filled.
                    foreach (var x in syncServices)
                    {
                        x.Sync_Success(context);
                    }
                    if (!context.HasMoreData)
                        break;
                }
            }

            return true;
        }

        private async Task<bool> SyncBusObjects()
        {
            // Stops at the first failed step, so a failed event send also skips both monitoring
            // sends.
            if (!await SyncEvents())
                return false;
            if (!await SyncTempMonitoring())
                return false;
            if (!await SyncSysMonitoring())
                return false;
            return true;
        }

        /// <summary>
        /// Sends at most one temperature reading per call, since the repository returns a single
        /// record or null.
        /// </summary>
        private async Task<bool> SyncTempMonitoring()
        {
            ZIUMonitoringTempDO ziuMonitoringDO;
            using (var scope = _serviceProvider.CreateScope())
            {
                var repo = scope.ServiceProvider
                    .GetRequiredService<IDBRepository>();
                ziuMonitoringDO = repo.ZIUMonitoringTemp_Get();
            }

            if (ziuMonitoringDO != null)
            {
                var busObject = new TemperatureMonitoringBusObject();
                busObject.Instant = ziuMonitoringDO.Instant;
                busObject.Cpu = ziuMonitoringDO.CpuTemperature;
                busObject.Gpu = ziuMonitoringDO.GpuTemperature;

                // The delete below runs only after a successful send, so a failed send leaves the
                // reading stored for the next sync.
                if (!await MessageSend(busObject))
                    return false;

                // A second scope is used for the delete because the first one was disposed after
                // the read.
                using (var scope = _serviceProvider.CreateScope())
                {
                    var repo = scope.ServiceProvider
                        .GetRequiredService<IDBRepository>();
                    repo.ZIUMonitoringTemp_Delete(ziuMonitoringDO);
                }
            }

            return true;
        }

        private async Task<bool> SyncEvents()
        {
            // One scope spans the whole loop, so the same repository both reads the events and
            // deletes the sent ones.
            using (var scope = _serviceProvider.CreateScope())
            {
                var repo = scope.ServiceProvider
                    .GetRequiredService<IDBRepository>();
                var events = repo.ZIUEvents_Get();

                // Each pass sends one size-limited batch and removes the sent events from the
                // list, until the list is empty.
                while (events.Count > 0)
                {
                    var ziuEventsBusObjectContext =
                        new BusContext<ZIUEventDO, ZiuEventsBusObject, ZiuEventBusObject>(
                            _appSettings.SyncMaxObjectLengthKB * 1000,
                            _customSerialization
                        );

                    foreach (var ev in events)
                    {
                        var busObject = new ZiuEventBusObject();
                        busObject.EventType = ev.EventType;
                        busObject.Instant = ev.Instant;
                        // A zero DorriBexId is left unset on the bus object instead of being
                        // copied.
                        if (ev.DorriBexId != 0)
                            busObject.DorriBexId = ev.DorriBexId;
                        busObject.Data = ev.Data;

                        // AddMessage returns false when the next event would exceed the batch
                        // size. The remaining events wait for the next pass of the while loop.
                        if (!ziuEventsBusObjectContext.AddMessage(busObject, ev))
                            break;
                    }

                    if (ziuEventsBusObjectContext.BusCollection.Items.Any())
                    {
                        if (!await MessageSend(ziuEventsBusObjectContext.BusCollection))
                            return false;
                    }

                    // Only events the context recorded as sent are removed from the list and
                    // deleted from the database.
                    foreach (var eventDO in ziuEventsBusObjectContext.SentItems)
                    {
                        events.Remove(eventDO);
                        repo.ZIUEvent_Delete(eventDO);
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        /// Works the same way as SyncTempMonitoring but with system disk and memory readings. It
        /// sends one record, then deletes it only after a successful send.
        /// </summary>
        private async Task<bool> SyncSysMonitoring()
        {
            ZIUMonitoringSysDO ziuMonitoringDO;
            using (var scope = _serviceProvider.CreateScope())
            {
                var repo = scope.ServiceProvider
                    .GetRequiredService<IDBRepository>();
                ziuMonitoringDO = repo.ZIUMonitoringSys_Get();
            }

            if (ziuMonitoringDO != null)
            {
                var busObject = new SystemMonitoringBusObject();
                busObject.Disk = ziuMonitoringDO.Disk;
                busObject.Mem = ziuMonitoringDO.Mem;
                busObject.Instant = ziuMonitoringDO.Instant;

                if (!await MessageSend(busObject))
                    return false;

                using (var scope = _serviceProvider.CreateScope())
                {
                    var repo = scope.ServiceProvider
                        .GetRequiredService<IDBRepository>();
                    repo.ZIUMonitoringSys_Delete(ziuMonitoringDO);
                }
            }

            return true;
        }
    }
}
