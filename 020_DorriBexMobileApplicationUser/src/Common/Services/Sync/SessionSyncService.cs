/*
 * Pulls session changes from the server in increments and mirrors them into local session rows and
 * a session search table. The overrides give the inherited Sync flow its API call, its logged-in
 * gate, the request's starting sync level and the handling of the reply. Response_Process saves
 * each item in sync level order, stores the highest level seen and publishes SessionsChangedTopic.
 * Sync_Single saves one session outside that flow. Save rebuilds a session from its details, then
 * refreshes the search row: one shared row per session group, or one row per ungrouped session.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Guids;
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
/// As a singleton it keeps no repository; each call opens its own DI scope and resolves
/// IDBRepository just for that call.
/// </summary>
[RegisterSingleton<ISessionSyncService>]
public class SessionSyncService : SyncServiceBase<SessionSyncRequest, SessionSyncResponse, SessionDetails>, ISessionSyncService
{
    private readonly IApiService _apiService;
    private readonly ILogger<SessionSyncService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IPlatformService _platformService;
    private readonly IAppContext _appContext;

    /// <summary>
    /// Key under which the last applied session sync level is stored; it is written as a string and
    /// read back as a long.
    /// </summary>
    private const string SYNC_LEVEL_KEY = "Session";

    public SessionSyncService(
        IApiService apiService,
        ILogger<SessionSyncService> logger,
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
        // All four topics trigger Sync; only SessionsDirtyTopic passes its Force flag, and
        // SyncSessionTopic also runs an ordinary incremental sync.
        _topicSubscriber.Subscribe<AppInitialisedTopic>(_ => Sync());
        _topicSubscriber.Subscribe<SessionsDirtyTopic>(m => Sync(m.Force));
        _topicSubscriber.Subscribe<SyncAllTopic>(_ => Sync());
        _topicSubscriber.Subscribe<SyncSessionTopic>(_ => Sync());

        _logger.LogDebug($"SessionSyncService Initialised");
    }


    protected override Func<SessionSyncRequest, Task<HttpCallMobileResult<SessionSyncResponse>>> ApiMethod => _apiService.SyncSessionsAsync;

    protected override bool SyncEnabled => _appContext.UserLoggedIn;

    protected override bool Request_Fill(SessionSyncRequest request, bool force)
    {
        using var scope = _factory.CreateScope();
        var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

        // Forcing resets the stored level to 0 before it is read, so the server is asked for every
        // session from level 0.
        if (force)
        {
            repo.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
        }

        request.SyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
        return true;
    }

    protected override bool Response_Process(SessionSyncResponse response)
    {
        bool changesMade = false;
        using (var scope = _factory.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            var level = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
            // Ascending order applies older changes first; e.g. stored level 3 with items at 9 and
            // 4 saves 4, then 9, and stores 9.
            foreach (var details in response.Items.OrderBy(x => x.SyncLevel))
            {
                // Every item is saved with no filtering, and each save also refreshes its search
                // row.
                Save(details, repo);

                if (level < details.SyncLevel)
                {
                    level = details.SyncLevel;
                }

                // Any item at all, deleted ones included, counts as a change for the topic
                // published below.
                changesMade = true;
            }

            // A level of 0 is never written back, so an empty reply on a fresh store leaves
            // nothing behind.
            if (level > 0)
            {
                repo.SyncLevel_Update(SYNC_LEVEL_KEY, level.ToString());
            }
        }

        if (changesMade)
        {
            _topicPublisher.Publish(new SessionsChangedTopic()); // Force a reload of data
        }

        _platformService.DebugNotification("Session synced", "Session synced successfully");
        return true;
    }

    /// <summary>
    /// Saves one session supplied by the caller, search row included, but leaves the stored sync
    /// level alone and publishes no SessionsChangedTopic.
    /// </summary>
    public bool Sync_Single(SessionDetails session)
    {
        using (var scope = _factory.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            Save(session, repo);
        }

        _platformService.DebugNotification("Session Single synced", "Session synced successfully");
        return true;
    }

    /// <summary>
    /// Upserts by guid: it loads the existing SessionDO or creates one, then overwrites every
    /// mapped field, so the incoming details always replace local values.
    /// </summary>
    private void Save(DorriBex.Common.Mobile.Application.UserLib.Messages.Session.SessionDetails sessionDetails, DorriBex.Mobile.Application.User.Common.Interfaces.IDBRepository repo)
    {
        SessionGuid guid = new SessionGuid(sessionDetails.Guid);
        var session = repo.Session_Get(guid) ?? new SessionDO { Guid = guid };

        session.Location = sessionDetails.Location;
        session.StartTimeLocal = sessionDetails.StartTimeLocal;
        session.StartTimeUTC = sessionDetails.StartTimeUTC;
        session.EndTimeLocal = sessionDetails.EndTimeLocal;
        session.EndTimeUTC = sessionDetails.EndTimeUTC;
        session.Amount = (double)sessionDetails.Amount;
        session.Currency = sessionDetails.Currency;
        session.SiteGuid = sessionDetails.SiteGuid;

        session.IsOffStreet = sessionDetails.IsOffStreet;
        session.IsOnStreet = sessionDetails.IsOnStreet;
        session.Address = sessionDetails.LocationAddress ?? "";
        session.Vehicle = sessionDetails.Vehicle ?? "";
        session.VehicleRequired = sessionDetails.RequireVehicle;

        session.VehicleGuid = sessionDetails.VehicleGuid;
        session.ZoneGuid = sessionDetails.ZoneGuid;
        session.CanParkAgain = sessionDetails.CanParkAgain;
        session.PaymentInvalid = sessionDetails.PaymentInvalid;
        // The nullable Guid is wrapped in a SessionGroupGuid, or null when the session has no
        // group; this choice decides which search row is refreshed at the end.
        session.GroupGuid = sessionDetails.GroupGuid is not null ? new SessionGroupGuid((Guid)sessionDetails.GroupGuid) : (SessionGroupGuid?)null;

        session.PayerAmountGross = (double)sessionDetails.PayerAmountGross;
        session.PayerRefundGross = (double)sessionDetails.PayerRefundGross;

        session.DiscountCalcText = sessionDetails.DiscountCalcText;
        session.DiscountAmount = (double?)sessionDetails.DiscountAmount;
        session.DiscountName = sessionDetails.DiscountName;

        session.CanExtend = sessionDetails.CanExtend;

        // Events, add-ons and panels are cleared and rebuilt, so the stored lists match the
        // details exactly and entries dropped on the server vanish locally.
        session.Events.Clear();
        foreach (var eventDetail in sessionDetails.EventDetails)
        {
            var eventDO = new SessionEventExData
            {
                Details = eventDetail.Details,
                DateTime = eventDetail.DateTime,
                Type = eventDetail.Type,
                Value = eventDetail.Value
            };

            session.Events.Add(eventDO);
        }

        session.AddOns.Clear();
        foreach (var addOnDetail in sessionDetails.AddOns)
        {
            var addOn = new SessionAddOnExData
            {
                Text = addOnDetail.Text,
                AmountGross = addOnDetail.AmountGross
            };

            session.AddOns.Add(addOn);
        }

        session.Panels.Clear();
        foreach (var panelDetails in sessionDetails.Panels)
        {
            var panelDO = new SessionPanelExData
            {
                Color = panelDetails.Color,
                Expiry = panelDetails.Expiry,
                Heading = panelDetails.Heading,
                Icon = panelDetails.Icon,
                Message = new SessionPanelExData.MessageData()
            };

            foreach (var message in panelDetails.Message.Messages)
            {
                // The key indexer means a repeated message key keeps its last value instead of
                // throwing.
                panelDO.Message.Messages[message.Key] = message.Value;

                foreach (var p in panelDetails.Message.Parameters)
                {
                    panelDO.Message.Parameters.Add(new SessionPanelExData.MessageParameterData
                    {
                        Value = p.Value,
                        Type = p.Type
                    });
                }
            }

            session.Panels.Add(panelDO);
        }

        session.Deleted = sessionDetails.Deleted;
        // Each row keeps its own sync level alongside the level stored under SYNC_LEVEL_KEY.
        session.SyncLevel = sessionDetails.SyncLevel;
        repo.Save(session);

        // update search table

        if (session.GroupGuid is not null)
        {
            // This runs after repo.Save, so the group lookup can include this session's newly
            // saved values.
            UpdateGroupSearch(session.GroupGuid.Value, repo);
        }
        else
        {
            UpdateSearch(session, repo);
        }
    }

    /// <summary>
    /// Recomputes the search row that a whole group shares, using all sessions the repository
    /// returns for that group.
    /// </summary>
    private static void UpdateGroupSearch(SessionGroupGuid groupGuid, DorriBex.Mobile.Application.User.Common.Interfaces.IDBRepository repo)
    {
        var search = repo.SessionSearch_GetFor_Group(groupGuid);
        if (search is null)
        {
            search = new SessionSearchDO
            {
                Guid = groupGuid,
                GroupGuid = groupGuid,
            };
        }

        var sessions = repo.Sessions_GetFor_GroupGuid(groupGuid);
        // With no sessions, a row that was never stored is dropped without saving, and an existing
        // row is marked deleted so that it stays in storage.
        if (!sessions.Any())
        {
            if (search.IsNew)
            {
                return;
            }

            search.Deleted = true;
            repo.Save(search);
            return;
        }

        search.Deleted = false;

        // A group is open while any of its sessions has no end time; e.g. starts 09:00 and 10:00,
        // one ended at 11:00, one still open gives an open row sorted at 11:00.
        if (sessions.Any(x => x.EndTimeLocal is null))
        {
            search.IsOpen = true;
            var maxDateTimeLocal = sessions.Max(x => x.StartTimeLocal);
            var maxEndDateTimeLocal = sessions.Where(x => x.EndTimeLocal is not null).Max(x => x.EndTimeLocal);
            // Sorts by whichever is later, the latest start or the latest end among ended
            // sessions; with no ended session the max is null and the latest start is used.
            if (maxEndDateTimeLocal is not null && maxEndDateTimeLocal > maxDateTimeLocal)
            {
                search.SortDateTimeLocal = (LocalDateTime)maxEndDateTimeLocal;
            }
            else
            {
                search.SortDateTimeLocal = maxDateTimeLocal;
            }
        }
        else
        {
            search.IsOpen = false;
            // With every session ended, the row sorts by the latest end time.
            search.SortDateTimeLocal = sessions.Where(x => x.EndTimeLocal is not null).Max(x => (LocalDateTime)x.EndTimeLocal!);
        }
        repo.Save(search);

    }

    /// <summary>
    /// Keeps one search row per ungrouped session, mirroring that session's open state, sort time
    /// and deletion.
    /// </summary>
    private static void UpdateSearch(SessionDO session, DorriBex.Mobile.Application.User.Common.Interfaces.IDBRepository repo)
    {
        var search = repo.SessionSearch_GetFor_Session(session.Guid);
        if (search is null)
        {
            // The row's Guid reuses the session's guid value as a SessionGroupGuid, so a
            // per-session row and a group row share one id space.
            search = new SessionSearchDO
            {
                Guid = new SessionGroupGuid(session.Guid.ToGuid()),
                SessionGuid = session.Guid,
            };
        }

        // Closed sessions sort by end time and open sessions by start time, so a running session
        // started at 08:00 sorts at 08:00.
        if (session.EndTimeLocal is not null)
        {
            search.IsOpen = false;
            search.SortDateTimeLocal = (LocalDateTime)session.EndTimeLocal;
        }
        else
        {
            search.IsOpen = true;
            search.SortDateTimeLocal = session.StartTimeLocal;
        }

        // Deletion is copied from the session, so deleting a session hides its search row as well.
        search.Deleted = session.Deleted;

        repo.Save(search);
    }
}
