/*
 * Mirrors the server's device settings into local DeviceSetting records as part of the shared sync
 * flow. Request_Fill puts the stored sync level into the outgoing request, resetting it to zero
 * first when forced. Response_Process upserts every returned setting, raises the stored level to
 * the highest level seen, and publishes DeviceSettingsChangedTopic if any item arrived. Each
 * method resolves IDBRepository from its own short-lived DI scope rather than holding it in the
 * singleton.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Settings;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.Application.User.BusinessLib.Guids;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.CommonLib.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Services.Sync;

[RegisterSingleton<IDeviceSettingSyncService>]
public class DeviceSettingSyncService : SyncServiceBase<SettingSyncRequest, SettingSyncResponse, SettingDetail>,
                                        IDeviceSettingSyncService
{
    private readonly IApiService _apiService;
    private readonly ILogger<DeviceSettingSyncService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IPlatformService _platformService;
    private readonly IAppContext _appContext;

    private const string SYNC_LEVEL_KEY = "DeviceSetting";

    public DeviceSettingSyncService(
        IApiService apiService,
        ILogger<DeviceSettingSyncService> logger,
        IServiceScopeFactory factory,
        ITopicSubscriber messageHubSubscriber,
        ITopicPublisher messageHubPublisher,
        IPlatformService platformService,
        IAppContext appContext) : base(logger)
    {
        _apiService = apiService;
        _logger = logger;
        _factory = factory;
        _topicPublisher = messageHubPublisher;
        _platformService = platformService;
        _topicSubscriber = messageHubSubscriber;
        _appContext = appContext;
    }

    private void Initialise()
    {
        _topicSubscriber.Subscribe<AppInitialisedTopic>(_ => Sync());

        // Only the dirty topic passes Force. The other two topics start an ordinary sync from the
        // stored level.
        _topicSubscriber.Subscribe<DeviceSettingDirtyTopic>(m => Sync(m.Force));
        _topicSubscriber.Subscribe<SyncAllTopic>(_ => Sync());

        _logger.LogDebug("DeviceSettingSyncService Initialised");
    }

    protected override Func<SettingSyncRequest, Task<HttpCallMobileResult<SettingSyncResponse>>> ApiMethod => _apiService.SyncSettingsAsync;

    /// <summary>
    /// Settings sync only while the app context reports a logged-in user.
    /// </summary>
    protected override bool SyncEnabled => _appContext.UserLoggedIn;

    protected override bool Request_Fill(SettingSyncRequest request, bool force)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        
        // Writing "0" before the read makes a forced request carry level 0. Otherwise the request
        // carries the last level written by Response_Process.
        if (force) dbRepository.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
        request.SyncLevel = dbRepository.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

        return true;
    }

    protected override bool Response_Process(SettingSyncResponse response)
    {
        var somethingChanged = false;

        using (var scope = _factory.CreateScope())
        {
            var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            var syncLevel = dbRepository.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

            // Ascending SyncLevel order means a Guid that appears twice ends up holding the value
            // of its higher-level copy.
            foreach (var newSetting in response.Items.OrderBy(x => x.SyncLevel))
            {
                var newSettingGuid = new DeviceSettingGuid(newSetting.Guid);
                var existingSetting = dbRepository.DeviceSetting_Get(newSettingGuid);

                // An unknown setting gets a new record keyed by the item's Guid. A known setting
                // keeps its record, which is overwritten below.
                existingSetting ??= new DeviceSettingDO
                {
                        Guid = newSettingGuid
                };

                // Type is derived from the same Guid through MobileSettingGuid's explicit
                // conversion to MobileSettingEnum. It is rewritten on every pass along with Value.
                existingSetting.Type = (MobileSettingEnum)new MobileSettingGuid(newSetting.Guid);
                existingSetting.Value = newSetting.Value;

                dbRepository.Save(existingSetting);

                if (syncLevel < newSetting.SyncLevel) syncLevel = newSetting.SyncLevel;
                // Every returned item is saved and counts as a change whether or not its value
                // differs, so any non-empty response publishes the changed topic. For example,
                // stored 3 with items at levels 4 and 7 writes 7.
                somethingChanged = true;
            }

            // Nothing is written when the stored level was zero and no item raised it.
            if (syncLevel != 0) dbRepository.SyncLevel_Update(SYNC_LEVEL_KEY, syncLevel.ToString());
        }

        if (somethingChanged)
        {
            //Publish any update
            _topicPublisher.Publish(new DeviceSettingsChangedTopic());
        }

        // This runs, and true is returned, even for an empty response.
        _platformService.DebugNotification("DeviceSettings synced", "DeviceSettings synced successfully");
        return true;
    }
}
