/*
 * Keeps a local cache of intercom statistic hashes in step with the cloud. Request_Fill sends the
 * stored sync level and a start instant of now minus twice CommendImportHistoryMinutes.
 * Response_Process adds unseen hashes to the cache and raises the stored level to the highest one
 * returned. Data_Complete clears the awaiting-hash-sync setting and runs callbacks queued by
 * SyncNow callers. Initialise and SyncNow_Force reset the level to "0". A maintenance cron expires
 * cached hashes older than the same window as the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces;
using DorriBex.Device.ZIU.Commend.Cron;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Services
{
    public class CommendIntercomStatisticHashSyncService :
        SyncServiceBase<
            ICommendIntercomStatisticHashSyncService,
            PaymentHashSyncV1RequestMessage,
            PaymentHashSyncV1ResponseMessage
        >,
        ICommendIntercomStatisticHashSyncService
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly ILogger _logger;
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly IAPIService _apiService;
        private readonly ISettingsRepository _settingsRepository;
        private readonly ICommendIntercomStatisticObjectCache _commendIntercomStatisticObjectCache;
        private readonly IScopedTopicSubscriber _topicSubscriber;
        private readonly NodaTime.IClock _clock;
        /// <summary>
        /// Callbacks queued by SyncNow callers, run once after the next completed sync. Access is
        /// locked because callers may be on other threads. Static, as the sync itself runs on
        /// another scope's instance.
        /// </summary>
        private static readonly List<Action> _afterSyncActions = new List<Action>();
        /// <summary>
        /// The key under which the sync level is stored. It is shared by the resets, Request_Fill
        /// and Response_Process.
        /// </summary>
        private const string _syncLevelKey = "PaymentHash";

        public CommendIntercomStatisticHashSyncService(
            IServiceProvider serviceProvider,
            ILogger logger,
            IProvisioningConfig provisioningConfig,
            IAPIService apiService,
            ISettingsRepository settingsRepository,
            ICommendIntercomStatisticObjectCache commendIntercomStatisticObjectCache,
            IScopedTopicSubscriber topicSubscriber,
            NodaTime.IClock clock
            ) :
            base(serviceProvider, logger)
        {
            _serviceProvider = serviceProvider;
            _logger = logger;
            _provisioningConfig = provisioningConfig;
            _apiService = apiService;
            _settingsRepository = settingsRepository;
            _commendIntercomStatisticObjectCache = commendIntercomStatisticObjectCache;
            _topicSubscriber = topicSubscriber;
            _clock = clock;
        }

        /// <summary>
        /// Resetting the level to "0" at startup makes the first sync request from level zero. How
        /// far back hashes go is still limited by HashFromInstant.
        /// </summary>
        public void Initialise()
        {
            _topicSubscriber.Subscribe<ICommendIntercomStatisticHashSyncService, MaintenanceCron>(Maintenance);
            using (var scope = _serviceProvider.CreateScope())
            {
                scope.ServiceProvider
                    .GetRequiredService<IDBSyncRepository>()
                    .SyncLevel_Update(_syncLevelKey, "0");
            }
            _logger.LogDebug("{processorName} Initialised", nameof(CommendIntercomStatisticHashSyncService));
        }

        public void SyncNow()
        {
            SyncNow(null);
        }

        /// <summary>
        /// The action is queued before Sync is started, so the Data_Complete of that sync can run
        /// it. A callback runs after the next completed sync, even when that sync was started by
        /// another caller.
        /// </summary>
        public void SyncNow(Action action)
        {
            if (action != null)
            {
                lock (_afterSyncActions)
                {
                    _afterSyncActions.Add(action);
                }
            }

            Sync();
        }

        public void SyncNow_Force()
        {
            SyncNow_Force(null);
        }

        public void SyncNow_Force(Action action)
        {
            if (action != null)
            {
                lock (_afterSyncActions)
                {
                    _afterSyncActions.Add(action);
                }
            }

            // Clearing the level before Sync makes this run request from level zero, so the
            // window's hashes can come back again. Cache entries that already exist are skipped.
            using (var scope = _serviceProvider.CreateScope())
            {
                scope.ServiceProvider
                    .GetRequiredService<IDBSyncRepository>()
                    .SyncLevel_Update(_syncLevelKey, "0");
            }
            _logger.LogDebug("{processorName} ForceSync", nameof(CommendIntercomStatisticHashSyncService));
            Sync();
        }

        protected override bool Request_Fill(PaymentHashSyncV1RequestMessage request)
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                var dbSyncRepository = scope.ServiceProvider
                    .GetRequiredService<IDBSyncRepository>();

                request.SyncLevel = dbSyncRepository.SyncLevel_GetLongFor(_syncLevelKey);
                // The window is doubled. A setting of 30 minutes asks for hashes from 60 minutes
                // before now. Maintenance expires hashes using the same doubled window.
                var importMinutes = _settingsRepository.CommendImportHistoryMinutes * 2;
                var fromInstant = _clock.GetCurrentInstant().Minus(NodaTime.Duration.FromMinutes(importMinutes));
                request.HashFromInstant = fromInstant;
            }
            return true;
        }

        protected override bool Response_Process(PaymentHashSyncV1ResponseMessage response)
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                var dbSyncRepository = scope.ServiceProvider
                    .GetRequiredService<IDBSyncRepository>();

                var syncLevel = dbSyncRepository.SyncLevel_GetLongFor(_syncLevelKey);

                // Items are taken in ascending SyncLevel order. Each hash not already cached is
                // added once, with its instant, so Maintenance can later expire it.
                foreach (var x in response.Items.OrderBy(x=>x.SyncLevel))
                {
                    if (!_commendIntercomStatisticObjectCache.Exists(x.Hash))
                    {
                        var dto = new HashObjectBase();
                        dto.Instant = x.Instant;
                        dto.Hash = x.Hash;
                        _commendIntercomStatisticObjectCache.Add(dto);
                    }

                    if (syncLevel < x.SyncLevel)
                    {
                        syncLevel = x.SyncLevel;
                    }
                }

                // A zero level is never written. For example, a stored level of 5 with returned
                // levels 7 and 9 stores "9". A stored 0 with an empty response writes nothing.
                if (syncLevel != 0)
                {
                    dbSyncRepository.SyncLevel_Update(_syncLevelKey, syncLevel.ToString());
                }

            }

            return true;
        }

        protected override Func<PaymentHashSyncV1RequestMessage, Task<HttpCallResult<PaymentHashSyncV1ResponseMessage>>>
            ApiMethod =>
            _apiService.IntercomStatisticHashSyncAsync;

        protected override bool SyncEnabled => _provisioningConfig.IsProvisioned;

        protected override void Data_Complete()
        {
            // Base completion runs first. After it, the awaiting flag is cleared and the queued
            // callbacks run.
            base.Data_Complete();
            _settingsRepository.CommendIntercomStatisticAwaitingHashSync = false;

            List<Action> actions = null;
            // The callbacks are copied and the list is cleared inside the lock, then they are
            // invoked outside it. A callback that calls SyncNow queues its action for the next
            // sync, not this one. Slow callbacks do not block other callers from queuing.
            lock (_afterSyncActions)
            {
                if (_afterSyncActions.Count > 0)
                {
                    actions = new List<Action>(_afterSyncActions);
                    _afterSyncActions.Clear();
                }
            }

            if (actions is { Count: > 0 })
            {
                foreach (var action in actions)
                {
                    action();
                }
            }
        }

        private bool Maintenance()
        {
            // Hashes older than twice CommendImportHistoryMinutes are removed. With 30 minutes,
            // anything older than 60 minutes is expired. The returned count is logged.
            var importMinutes = _settingsRepository.CommendImportHistoryMinutes * 2;
            var olderThan = _clock.GetCurrentInstant().Minus(NodaTime.Duration.FromMinutes(importMinutes));
            var records = _commendIntercomStatisticObjectCache.ExpireHashes(olderThan);
            _logger.LogDebug(
                "{processorName} Maintenance {recordCount} hashes deleted",
                nameof(CommendIntercomStatisticHashSyncService), 
                records
            );

            return true;
        }
    }
}
