using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.CommonLib.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Services.Sync;

/// <summary>
/// Singleton sync service for translated interface text. Rows are keyed by string key and
/// lower-cased locale, and progress is tracked under "LocalisedString".
/// </summary>
[RegisterSingleton<ILocalisationSyncService>]
public class LocalisationSyncService : SyncServiceBase<LocalisationSyncRequest, LocalisationSyncResponse, LocalisationDetails>,
                                       ILocalisationSyncService
{
    private readonly IApiService _apiService;
    private readonly ILogger<LocalisationSyncService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IPlatformService _platformService;
    private readonly IAppContext _appContext;

    private const string SYNC_LEVEL_KEY = "LocalisedString";

    public LocalisationSyncService(
        IApiService apiService,
        ILogger<LocalisationSyncService> logger,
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

        _topicSubscriber.Subscribe<LocalisationDirtyTopic>(LocalisationDirtied);
        _topicSubscriber.Subscribe<SyncAllTopic>(_ => Sync());

        _logger.LogDebug("LocalisationSyncService Initialised");
    }

    protected override Func<LocalisationSyncRequest, Task<HttpCallMobileResult<LocalisationSyncResponse>>> ApiMethod => _apiService.SyncLocalisationAsync;

    protected override bool SyncEnabled => _appContext.UserLoggedIn;

    private void LocalisationDirtied(LocalisationDirtyTopic topic)
    {
        // Truncate clears every stored string before the sync, so the sync is then forced to
        // start from level zero and every string comes back.
        if (topic.Truncate)
        {
            using var scope = _factory.CreateScope();
            var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            dbRepository.ClearAll<LocalisedStringDO>();
        }

        Sync(topic.Force || topic.Truncate);
    }

    /// <summary>
    /// Update the request sync level from that stored in DB
    /// </summary>
    /// <param name="request">Localisation sync levels are maintained in a key value pair (KVP) table and we get the sync level using the key LocalisedString</param>
    /// <param name="force">
    /// A parameter that allows us to start sync afresh from sync level zero. Used when app version is upgraded. Rare, used when
    /// push notification or MessageHub messages are missed and we suspect a resync is necessary
    /// </param>
    /// <returns>Returns true if the request is properly formed. Returning false will abort the sync process.</returns>
    protected override bool Request_Fill(LocalisationSyncRequest request, bool force)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        
        // Must come before the read so the request asks for everything from level zero.
        if (force) dbRepository.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
        request.SyncLevel = dbRepository.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

        return true;
    }

    protected override bool Response_Process(LocalisationSyncResponse response)
    {
        var somethingChanged = false;

        using (var scope = _factory.CreateScope())
        {
            var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            var syncLevel = dbRepository.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

            foreach (var newLocalisation in response.Items.OrderBy(x => x.SyncLevel))
            {
                // Locale is lower-cased so lookups and saved rows use one spelling. "EN" and "en"
                // map to the same row.
                var lang = newLocalisation.Locale.ToString()
                                          .ToLower();

                var existingLocalisedString = dbRepository.LocalisedString_GetBy_KeyLangPair(newLocalisation.Key, lang);

                // A delete for a string that is not stored is skipped. Because of the continue,
                // that item neither raises the level nor counts as a change.
                if (newLocalisation.Deleted)
                {
                    if (existingLocalisedString is null) continue;

                    dbRepository.LocalisedString_Delete(existingLocalisedString);
                }
                else
                {
                    if (existingLocalisedString is null)
                    {
                        existingLocalisedString = new LocalisedStringDO();
                        existingLocalisedString.Key = newLocalisation.Key;
                        existingLocalisedString.Lang = lang;
                    }

                    // Only the value is updated. Key and lang are set once, when the row is
                    // created.
                    existingLocalisedString.Value = newLocalisation.Value;

                    dbRepository.Save(existingLocalisedString);
                }

                // Raised only for items that were applied. A skipped delete at a higher level is
                // not recorded, so it can come back on a later request.
                if (syncLevel < newLocalisation.SyncLevel) syncLevel = newLocalisation.SyncLevel;
                somethingChanged = true;
            }

            // A zero level is never stored. After a truncate with Force and an empty reply, the
            // stored level stays at "0".
            if (syncLevel != 0) dbRepository.SyncLevel_Update(SYNC_LEVEL_KEY, syncLevel.ToString());
        }

        if (somethingChanged)
        {
            //Publish any update
            _topicPublisher.Publish(new LocalisationChangedTopic());
        }

        _platformService.DebugNotification("Localisation synced", "Localisation synced successfully");
        return true;
    }
}
