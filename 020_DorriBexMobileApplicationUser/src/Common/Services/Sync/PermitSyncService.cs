/*
 * Pulls permit changes from the server in increments and mirrors them into the local database. The
 * overrides supply the pieces that the inherited Sync flow works with: the API call, a gate on the
 * user being logged in, the starting sync level placed on the request, and the handling of the
 * reply. Response_Process upserts each permit whose site is already stored locally. It then moves
 * the stored sync level up to the highest level received and publishes PermitsChangedTopic so
 * listeners reload.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Topics;

namespace DorriBex.Mobile.Application.User.Common.Services.Sync;

/// <summary>
/// As a singleton it holds no repository itself; each method opens its own DI scope and resolves an
/// IDBRepository only for that call.
/// </summary>
[RegisterSingleton<IPermitSyncService>]
public class PermitSyncService : SyncServiceBase<PermitSyncRequest, PermitSyncResponse, PermitSyncDetails>, IPermitSyncService
{
    private readonly IApiService _apiService;
    private readonly ILogger<PermitSyncService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IPlatformService _platformService;
    private readonly IAppContext _appContext;

    /// <summary>
    /// Key under which the last applied permit sync level is stored; it is written as a string and
    /// read back as a long.
    /// </summary>
    private const string SYNC_LEVEL_KEY = "Permit";

    public PermitSyncService(
        IApiService apiService,
        ILogger<PermitSyncService> logger,
        IServiceScopeFactory factory,
        ITopicSubscriber messageHubSubscriber,
        ITopicPublisher messageHubPublisher,
        IPlatformService platformService,
        IAppContext appContext)
        : base(logger)
    {
        _apiService = apiService;
        _logger = logger;
        _factory = factory;
        _topicPublisher = messageHubPublisher;
        _platformService = platformService;
        _topicSubscriber = messageHubSubscriber;
        _appContext = appContext;
    }

    void Initialise()
    {
        // Each topic triggers Sync; only PermitsDirtyTopic passes its Force flag, the other two
        // sync without forcing.
        _topicSubscriber.Subscribe<AppInitialisedTopic>(_ => Sync());
        _topicSubscriber.Subscribe<PermitsDirtyTopic>(m => Sync(m.Force));
        _topicSubscriber.Subscribe<SyncAllTopic>(_ => Sync());

        _logger.LogDebug($"PermitSyncService Initialised");
    }


    protected override Func<PermitSyncRequest, Task<HttpCallMobileResult<PermitSyncResponse>>> ApiMethod => _apiService.SyncPermitsAsync;

    protected override bool SyncEnabled => _appContext.UserLoggedIn;

    protected override bool Request_Fill(PermitSyncRequest request, bool force)
    {
        using var scope = _factory.CreateScope();
        var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

        // Forcing resets the stored level to 0 before it is read back, so the request asks for
        // everything from level 0 instead of only newer changes.
        if (force)
        {
            repo.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
        }

        request.SyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
        return true;
    }

    protected override bool Response_Process(PermitSyncResponse response)
    {
        bool changesMade = false;
        using (var scope = _factory.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            var level = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
            // Items are applied in ascending SyncLevel order; e.g. stored level 5 with items at 7
            // and 6 applies 6, then 7, and ends with level 7.
            foreach (var details in response.Items.OrderBy(x => x.SyncLevel))
            {
                var site = repo.Site_Get(details.SiteGuid);

                // A permit whose site is not stored locally is not saved, yet its level still
                // advances below, so the next incremental sync does not ask for it again.
                if (site is not null)
                {
                    var guid = new DorriBex.Common.Mobile.Application.UserLib.Guids.PermitGuid(details.Guid);
                    var permit = repo.Permit_Get(guid) ?? new PermitDO { Guid = guid };

                    permit.Name = details.Name ?? "";
                    permit.Number = details.Number ?? "";
                    // Notes are always reset to empty because the response carries no notes.
                    permit.Notes = "";

                    permit.SiteId = site.Identity;
                    permit.SiteName = site.Name;
                    permit.StartDateLocal = details.StartDateLocal;
                    permit.EndDateLocal = details.EndDateLocal;
                    permit.Status = (long)details.Status;
                    permit.Deleted = details.Deleted;
                    repo.Save(permit);
                }

                if (level < details.SyncLevel)
                {
                    level = details.SyncLevel;
                }

                // Set for every item, including ones that were not saved, so any non-empty
                // response publishes PermitsChangedTopic.
                changesMade = true;
            }

            // A level of 0 (nothing stored and no positive level received) is not written back.
            if (level > 0)
            {
                repo.SyncLevel_Update(SYNC_LEVEL_KEY, level.ToString());
            }
        }

        if (changesMade)
        {
            _topicPublisher.Publish(new PermitsChangedTopic()); // Force a reload of data
        }

        // The method returns true whatever the response contained.
        _platformService.DebugNotification("Permits synced", "Permits synced successfully");
        return true;
    }


}
