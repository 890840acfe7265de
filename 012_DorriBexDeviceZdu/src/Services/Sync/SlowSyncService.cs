/*
 * Supplies the parts of a slow sync round with the cloud. Request_Fill copies four stored sync
 * levels into the request, ApiMethod sends it through SlowSyncAsync, and Response_Process passes
 * each non-empty list in the reply to the matching sync method. Four topics (IoT connected, slow
 * sync, provisioned and app running) trigger Sync, and SyncEnabled blocks the round until the unit
 * is provisioned for IoT.
 */
using DorriBex.CommonLib.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZduLib.Messages.DataV3;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Interfaces.Sync;
using DorriBex.Device.Zdu.Services.Base;
using DorriBex.Device.Zdu.Topics;

namespace DorriBex.Device.Zdu.Services.Sync;

/// <summary>
/// Slow cycle: sends the stored setting, allow, deny and presence-setting sync levels and applies
/// what the server returns, so the door's settings and lists are loaded.
/// </summary>
[RegisterScoped]
public class SlowSyncService : ZduSyncServiceBase<ISlowSyncService, SlowSyncV3RequestMessage, SlowSyncV3ResponseMessage>, ISlowSyncService, IAutoInitialise
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IApiService _apiService;

    public SlowSyncService(IServiceProvider serviceProvider, ILogger logger, IApiService apiService) : base(serviceProvider, logger)
    {
        _serviceProvider = serviceProvider;
        _apiService = apiService;
    }

    /// <summary>
    /// IAutoInitialise causes this to run once the container is built. Each subscription sends its
    /// topic to the same Sync method, so any of the four events starts an identical round.
    /// </summary>
    private static void Initialise(IScopedTopicSubscriber topicSubscriber, ILogger logger)
    {
        topicSubscriber.Subscribe<SlowSyncService, ISlowSyncService, IotConnectedTopic>(x => x.Sync);
        topicSubscriber.Subscribe<SlowSyncService, ISlowSyncService, SlowSyncTopic>(x => x.Sync);
        topicSubscriber.Subscribe<SlowSyncService, ISlowSyncService, ProvisionedTopic>(x => x.Sync);
        topicSubscriber.Subscribe<SlowSyncService, ISlowSyncService, AppRunningTopic>(x => x.Sync);

        logger.LogDebug("SlowSyncService Initialised");
    }

    protected override Func<SlowSyncV3RequestMessage, Task<HttpCallResult<SlowSyncV3ResponseMessage>>> ApiMethod => _apiService.SlowSyncAsync;

    /// <summary>
    /// Both flags must be set; a provisioned unit that is not provisioned for IoT does not sync.
    /// </summary>
    protected override bool SyncEnabled => _provisioningConfig.IsProvisioned && _provisioningConfig.ProvisionedForIot;

    protected override bool Request_Fill(SlowSyncV3RequestMessage request)
    {
        // The scope is disposed when the method returns, which also disposes the repository
        // resolved from it.
        using var scope = _serviceProvider.CreateScope();

        var syncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
        // Each level is read under its own key, so the settings, allow, deny and presence lists
        // are tracked separately.
        request.SettingSyncLevel = syncRepository.SyncLevel_GetLongFor(_syncLevelKey_Setting);
        request.AccessSyncLevel = syncRepository.SyncLevel_GetLongFor(_syncLevelKey_UserAccess);
        request.AccessDenySyncLevel = syncRepository.SyncLevel_GetLongFor(_syncLevelKey_UserAccessDeny);
        request.PresenceSettingSyncLevel = syncRepository.SyncLevel_GetLongFor(_syncLevelKey_PresenceSetting);

        return true;
    }

    protected override bool Response_Process(SlowSyncV3ResponseMessage response)
    {
        // Null and empty lists are skipped, so a reply with nothing in it calls no sync method and
        // still returns true.
        if (response.Settings != null && response.Settings.Count > 0)
            SettingsSync(response.Settings);
        if (response.Access != null && response.Access.Count > 0)
            UserAccessSync(response.Access);
        if (response.AccessDeny != null && response.AccessDeny.Count > 0)
            UserAccessDenySync(response.AccessDeny);
        if (response.PresenceSettings != null && response.PresenceSettings.Count > 0)
            PresenceSettingSync(response.PresenceSettings);

        return true;
    }
}
