/*
 * Mirrors bookings from the server into the local database through an incremental sync keyed on
 * the stored "Booking" sync level. Request_Fill reads that level into the outgoing request,
 * resetting it to 0 when forced. ApiMethod names the bookings endpoint for SyncServiceBase.
 * Response_Process upserts each booking whose site already exists locally, raises the stored level
 * to the highest level in the response and publishes BookingsChangedTopic. Bookings depend on
 * sites already synced, because each one is linked to a local site row found by Site_Get.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.CommonLib.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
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
[RegisterSingleton<IBookingSyncService>]
public class BookingSyncService : SyncServiceBase<BookingSyncRequest, BookingSyncResponse, BookingSyncDetails>, IBookingSyncService
{
    #region Fields

    private readonly IApiService _apiService;
    private readonly ILogger<BookingSyncService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IPlatformService _platformService;
    private readonly IAppContext _appContext;
    /// <summary>
    /// Key for this service's stored sync level; both request filling and response processing use
    /// it.
    /// </summary>
    private const string SYNC_LEVEL_KEY = "Booking";

    #endregion
    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public BookingSyncService(
        IApiService apiService,
        ILogger<BookingSyncService> logger,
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
        // Only the dirty topic carries a force flag; the other two topics call Sync with its
        // default argument.
        _topicSubscriber.Subscribe<BookingsDirtyTopic>(m =>Sync(m.Force));
        _topicSubscriber.Subscribe<SyncAllTopic>(_ => Sync());
        _logger.LogDebug("BookingSyncService Initialised");
    }
    /// <inheritdoc />
    protected override Func<BookingSyncRequest, Task<HttpCallMobileResult<BookingSyncResponse>>> ApiMethod => _apiService.SyncBookingsAsync;
    /// <inheritdoc />
    protected override bool SyncEnabled => _appContext.UserLoggedIn;

    #endregion
    #region Public Methods
    /// <inheritdoc />
    protected override bool Request_Fill(BookingSyncRequest request, bool force)
    {
        // A scope per call gives a fresh repository, which is disposed once the request is filled
        // instead of being held by this singleton.
        using (var scope = _factory.CreateScope())
        {
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

            // The reset happens before the read below, so a forced request carries level 0. The
            // stored progress is lost even if the call then fails.
            if (force)
            {
                // Reset sync level to 0 to get everything
                repo.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
            }

            request.SyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
        }
        return true;
    }

    protected override bool Response_Process(BookingSyncResponse response)
    {
        var changesMade = false;

        // The using declaration keeps the scope, and so the repository, alive to the end of the
        // method, including the publish and notification calls.
        using var scope = _factory.CreateScope();
        var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        var newSyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

        foreach (var bookingDetails in response.Items.OrderBy(x => x.SyncLevel))
        {
            // Bookings are matched to a local site by the server's site Guid; a booking whose site
            // is not stored yet is not saved at all.
            var site = repo.Site_Get(bookingDetails.SiteGuid);

            if (site != null)
            {
                BookingGuid guid = new BookingGuid(bookingDetails.Guid);

                var existing = repo.Booking_Get(guid);

                if (existing == null)
                {
                    existing = new BookingDO();
                    existing.Guid = guid;
                }


                // Null text fields are stored as empty strings, while Notes keeps null.
                existing.Location= bookingDetails.SiteName ?? "";
                existing.FormName = bookingDetails.FormName ?? "";
                existing.BookingNumber = bookingDetails.BookingNumber ?? "";
                existing.Notes = bookingDetails.Notes;
                // SiteId takes the local site's Identity rather than the server Guid.
                existing.SiteId = site.Identity;
                existing.StartTimeLocal = bookingDetails.StartTimeLocal;
                existing.EndTimeLocal = bookingDetails.EndTimeLocal;
                // Status is stored as the enum's integer value, so renumbering the enum would
                // change what saved rows mean.
                existing.Status = (int)bookingDetails.Status;
                existing.Deleted = bookingDetails.Deleted;

                repo.Save(existing);
            }
            
            // The level advances for skipped bookings too. Example: stored 10 and a booking at 12
            // whose site is unknown still leaves 12 stored.
            if (newSyncLevel < bookingDetails.SyncLevel)
            {
                newSyncLevel = bookingDetails.SyncLevel;
            }

            // This is also set for skipped bookings, so any non-empty response publishes the
            // changed topic.
            changesMade = true;
        }

        // A level still at 0 is not written, for example after an empty response to a forced
        // request.
        if (newSyncLevel != 0)
        {
            repo.SyncLevel_Update(SYNC_LEVEL_KEY, "" + newSyncLevel);
        }

        //Notify for initial sync
        if (changesMade)
        {
            _topicPublisher.Publish(new BookingsChangedTopic());
        }

        // Shown for every processed response, whether or not anything changed.
        _platformService.DebugNotification("Bookings synced", "Bookings synced successfully");
        return true;
    }

    #endregion
}
