/*
 * Keeps the local alert table in step with the server through an incremental sync keyed on a
 * stored sync level. The overrides here feed SyncServiceBase. Request_Fill puts the stored "Alert"
 * level into the outgoing request, resetting it to 0 when forced. ApiMethod names the alerts
 * endpoint. Response_Process upserts the returned alerts, raises the stored level to the highest
 * level seen and publishes AlertsChangedTopic. SyncEnabled ties syncing to a logged-in user, and
 * Initialise wires three topics to Sync.
 */
using Microsoft.Extensions.DependencyInjection;

using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Alert;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Topics;

namespace DorriBex.Mobile.Application.User.Common.Services.Sync;

/// <inheritdoc />
[RegisterSingleton<IAlertSyncService>]
public class AlertSyncService : SyncServiceBase<AlertSyncRequest, AlertSyncResponse, AlertDetails>, IAlertSyncService
{
    #region Fields

    private readonly IApiService _apiService;
    private readonly ILogger<AlertSyncService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IPlatformService _platformService;
    private readonly IAppContext _appContext;
    /// <summary>
    /// Key under which this service's sync level is stored; Request_Fill and Response_Process must
    /// read and write the same key.
    /// </summary>
    private const string SYNC_LEVEL_KEY = "Alert";

    #endregion
    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public AlertSyncService(
        IApiService apiService,
        ILogger<AlertSyncService> logger,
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

    #endregion
    #region Private Methods
    /// <inheritdoc />
    private void Initialise()
    {
        _topicSubscriber.Subscribe<AppInitialisedTopic>(_ => Sync());
        // Only the dirty topic passes a force flag; the app-initialised and sync-all topics call
        // Sync with its default argument.
        _topicSubscriber.Subscribe<AlertsDirtyTopic>(m =>Sync(m.Force));
        _topicSubscriber.Subscribe<SyncAllTopic>(_ => Sync());
        _logger.LogDebug("AlertSyncService Initialised");
    }
    /// <inheritdoc />
    protected override Func<AlertSyncRequest, Task<HttpCallMobileResult<AlertSyncResponse>>> ApiMethod => _apiService.SyncAlertsAsync;
    /// <inheritdoc />
    protected override bool SyncEnabled => _appContext.UserLoggedIn;

    #endregion
    #region Public Methods
    /// <inheritdoc />
    protected override bool Request_Fill(AlertSyncRequest request, bool force)
    {
        // Each call opens its own scope, so the repository is resolved fresh and disposed once the
        // request is filled rather than kept on this singleton.
        using (var scope = _factory.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            // Writing "0" happens before the read below, so the request carries level 0. The
            // stored progress is already gone even if the API call later fails.
            if (force)
            {
                // Reset sync level to 0 to get everything
                repo.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
            }

            request.SyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
        }
        return true;
    }

    protected override bool Response_Process(AlertSyncResponse response)
    {
        var changesMade = false;

        using (var scope = _factory.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            // Starting from the stored level means a response whose items carry lower levels never
            // moves the stored value backwards.
            var newSyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

            // Items are applied in ascending sync level, so if two items share a Guid, the
            // higher-level one's fields are the last saved.
            foreach (var alertDetails in response.Items.OrderBy(x => x.SyncLevel))
            {
                AlertGuid guid = new AlertGuid(alertDetails.Guid);

                var existing = repo.Alert_Get(guid);

                // Unknown Guids become new rows; known rows are overwritten field by field, so
                // server values replace local ones such as Read.
                if (existing == null)
                {
                    existing = new AlertDO();
                    existing.Guid = guid;
                }

                existing.DateTimeUTC = alertDetails.Instant;
                existing.Body = alertDetails.Body;
                existing.Color = alertDetails.Color;
                existing.Heading = alertDetails.Heading;
                existing.Icon = alertDetails.Icon;
                existing.ObjectGuid = alertDetails.ObjectGuid;
                existing.ObjectType = alertDetails.ObjectType;
                existing.Read = alertDetails.Read;
                // A deletion arrives as a flag and is saved like any other change; the row itself
                // stays.
                existing.Deleted = alertDetails.Deleted;

                repo.Save(existing);

                // Example: with a stored level of 40, items at 42 and 45 leave newSyncLevel at 45,
                // which is then written as "45".
                if (newSyncLevel < alertDetails.SyncLevel)
                {
                    newSyncLevel = alertDetails.SyncLevel;
                }

                changesMade = true;
            }

            // With a stored level of 0 and an empty response, the level stays 0 and nothing is
            // written.
            if (newSyncLevel != 0)
            {
                repo.SyncLevel_Update(SYNC_LEVEL_KEY, "" + newSyncLevel);
            }
        }

        //Notify for initial sync
        if (changesMade)
        {
            // Runs after the scope is disposed, and only when at least one item was saved.
            _topicPublisher.Publish(new AlertsChangedTopic());
        }

        // Runs for every processed response, including an empty one.
        _platformService.DebugNotification("Alerts synced", "Alerts synced successfully");
        return true;
    }

    #endregion
}
