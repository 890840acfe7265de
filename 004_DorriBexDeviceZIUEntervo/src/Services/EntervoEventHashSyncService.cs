/*
 * Keeps a local cache of event hashes in step with the API by incremental sync. Each request
 * carries the last stored sync level and the start of a history window. New hashes from the
 * response go into the cache, and the highest level seen is stored for the next request.
 * Initialise and SyncNow_Force reset that level to zero, and the maintenance cron drops hashes
 * older than the same window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Device.ZIU.Entervo.Cron;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services;


[DorriBex.Common.DeviceLib.Attributes.ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoEventHashSyncService : SyncServiceBase<IEntervoEventHashSyncService, EventHashSyncV1RequestMessage, EventHashSyncV1ResponseMessage>, IEntervoEventHashSyncService
{
    private readonly IServiceProvider _serviceProvider;
    private readonly Microsoft.Extensions.Logging.ILogger _logger;
    private readonly DorriBex.Common.DeviceLib.Interfaces.IProvisioningConfig _provisioningConfig;
    private readonly IEntervoEventObjectCache _entervoEventObjectCache;
    private readonly IAPIService _apiService;

    private readonly ISettingsRepository _settingsRepository;

    private readonly DorriBex.Common.DeviceLib.Interfaces.IScopedTopicSubscriber _topicSubscriber;
    private readonly NodaTime.IClock _clock;

    private const string _syncLevelKey = "EntervoEventHash";

    /// <summary>
    /// Static, so it is shared by every scoped instance of this class, and every access locks the
    /// list itself. A callback queued through one instance runs when whichever instance next
    /// reaches Data_Complete.
    /// </summary>
    private static readonly List<Action> _afterSyncActions = new();

    public EntervoEventHashSyncService(IServiceProvider serviceProvider, Microsoft.Extensions.Logging.ILogger logger, DorriBex.Common.DeviceLib.Interfaces.IProvisioningConfig provisioningConfig, IEntervoEventObjectCache entervoEventObjectCache, IAPIService apiService, ISettingsRepository settingsRepository, DorriBex.Common.DeviceLib.Interfaces.IScopedTopicSubscriber topicSubscriber, NodaTime.IClock clock) : base(serviceProvider, logger)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
        _provisioningConfig = provisioningConfig;
        _entervoEventObjectCache = entervoEventObjectCache;
        _apiService = apiService;
        _settingsRepository = settingsRepository;
        _topicSubscriber = topicSubscriber;
        _clock = clock;
    }

    /// <summary>
    /// Registers Maintenance for MaintenanceCron messages and resets the stored level to "0". The
    /// first request after start therefore carries level zero, just as after SyncNow_Force.
    /// </summary>
    public void Initialise()
    {
        _topicSubscriber.Subscribe<IEntervoEventHashSyncService, MaintenanceCron>(Maintenance);

        using var scope = _serviceProvider.CreateScope();
        var dbSyncRepository = scope.ServiceProvider.GetRequiredService<DorriBex.Common.DeviceLib.Interfaces.IDBSyncRepository>();
        dbSyncRepository.SyncLevel_Update(_syncLevelKey, "0");

        _logger.LogDebug("{processorName} Initialised", "EntervoEventHashSyncService");
    }

    public void SyncNow()
    {
        SyncNow(null);
    }

    /// <summary>
    /// The callback is queued before the sync starts, so it is already in the list when
    /// Data_Complete drains it. A null action only triggers the sync.
    /// </summary>
    public void SyncNow(Action? action)
    {
        if (action is not null)
        {
            lock (_afterSyncActions)
            {
                _afterSyncActions.Add(action);
            }
        }
        base.Sync();
    }

    public void SyncNow_Force()
    {
        SyncNow_Force(null);
    }

    /// <summary>
    /// Works like SyncNow, except that the stored level is reset to "0" first, so Request_Fill
    /// sends level zero instead of the last level reached.
    /// </summary>
    public void SyncNow_Force(Action? action)
    {
        if (action is not null)
        {
            lock (_afterSyncActions)
            {
                _afterSyncActions.Add(action);
            }
        }

        using var scope = _serviceProvider.CreateScope();

        // Purge DB record - should do a resync from scratch next time through
        var dbSyncRepository = scope.ServiceProvider.GetRequiredService<DorriBex.Common.DeviceLib.Interfaces.IDBSyncRepository>();
        dbSyncRepository.SyncLevel_Update(_syncLevelKey, "0");

        _logger.LogDebug("{processorName} ForceSync", "EntervoEventHashSyncService");

        base.Sync();
    }

    /// <summary>
    /// Sends the stored sync level plus HashFromInstant, the start of the history window, which
    /// takes the larger of the fine and coarse settings. Example: fine 60 and coarse 1440 minutes
    /// give 1440, so HashFromInstant is now minus 24 hours.
    /// </summary>
    protected override bool Request_Fill(EventHashSyncV1RequestMessage request)
    {
        using (var scope = _serviceProvider.CreateScope())
        {
            var dbSyncRepository = scope.ServiceProvider.GetRequiredService<DorriBex.Common.DeviceLib.Interfaces.IDBSyncRepository>();

            request.SyncLevel = dbSyncRepository.SyncLevel_GetLongFor(_syncLevelKey);

            // Window size
            var minuteCount = Math.Max(_settingsRepository.EntervoEventFineHistoryMinutes, _settingsRepository.EntervoEventCoarseHistoryMinutes);
            var sinceInstant = _clock.GetCurrentInstant().Minus(NodaTime.Duration.FromMinutes(minuteCount));
            request.HashFromInstant = sinceInstant;
        }

        return true;
    }

    /// <summary>
    /// The running maximum starts from the stored level, so lower levels in a response never move
    /// it back. Example: stored 5, items at levels 9, 3 and 7 are visited as 3, 7, 9, and "9" is
    /// written back.
    /// </summary>
    protected override bool Response_Process(EventHashSyncV1ResponseMessage response)
    {
        using (var scope = _serviceProvider.CreateScope())
        {
            var dbSyncRepository = scope.ServiceProvider.GetRequiredService<DorriBex.Common.DeviceLib.Interfaces.IDBSyncRepository>();
            var maxSyncLevel = dbSyncRepository.SyncLevel_GetLongFor(_syncLevelKey);

            foreach (var item in response.Items.OrderBy(x => x.SyncLevel))
            {
                // Skips hashes the cache already holds, so items resent after a reset to level
                // zero are not added twice.
                if (!_entervoEventObjectCache.Exists(item.Hash))
                {
                    var cacheObject = new DorriBex.Common.DeviceLib.Cache.Objects.HashObjectBase
                    {
                        Instant = item.Instant,
                        Hash = item.Hash,
                    };

                    _entervoEventObjectCache.Add(cacheObject);
                }

                // Ensure we don't sync already synced records
                if (maxSyncLevel < item.SyncLevel)
                {
                    maxSyncLevel = item.SyncLevel;
                }
            }

            // When the stored level is 0 and no item is above 0, nothing is written and the level
            // stays 0.
            if (maxSyncLevel > 0)
            {
                dbSyncRepository.SyncLevel_Update(_syncLevelKey, maxSyncLevel.ToString());
            }
        }

        return true;
    }

    protected override Func<EventHashSyncV1RequestMessage, Task<DorriBex.Common.Device.TransportLib.Model.HttpCallResult<EventHashSyncV1ResponseMessage>>> ApiMethod =>
        _apiService.EventHashSyncAsync;

    /// <summary>
    /// Syncing runs only while the device reports it is provisioned.
    /// </summary>
    protected override bool SyncEnabled => _provisioningConfig.IsProvisioned;

    /// <summary>
    /// Clears EntervoEventAwaitingHashSync, then drains the queue. The list is copied and cleared
    /// under the lock, and the callbacks run after the lock is released. A callback that calls
    /// SyncNow with a new action therefore adds it to the emptied list, not the copy being
    /// iterated, and it waits for the next completion.
    /// </summary>
    protected override void Data_Complete()
    {
        base.Data_Complete();

        _settingsRepository.EntervoEventAwaitingHashSync = false;

        List<Action>? actions = null;

        lock (_afterSyncActions)
        {
            if (_afterSyncActions.Count > 0)
            {
                actions = new List<Action>(_afterSyncActions);
                _afterSyncActions.Clear();
            }
        }

        if (actions is not null && actions.Count > 0)
        {
            foreach (var action in actions)
            {
                action.Invoke();
            }
        }
    }

    #region Private methods

    /// <summary>
    /// Uses the same window as Request_Fill, so expiry and requests share one cutoff. It logs how
    /// many hashes ExpireHashes reports removed and always returns true.
    /// </summary>
    private bool Maintenance()
    {
        var minuteCount = Math.Max(_settingsRepository.EntervoEventFineHistoryMinutes, _settingsRepository.EntervoEventCoarseHistoryMinutes);
        var expireInstant = _clock.GetCurrentInstant().Minus(NodaTime.Duration.FromMinutes(minuteCount));
        var result = _entervoEventObjectCache.ExpireHashes(expireInstant);
        _logger.LogDebug("{processorName} Maintenance {recordCount} hashes deleted", "EntervoEventHashSyncService", result);

        return true;
    }

    #endregion
}
