/*
 * Keeps the locally stored credit cards in step with the server, as one participant in the shared
 * sync flow of its base class. Request_Fill puts the stored sync level for this service into the
 * outgoing request. Response_Process hands the returned items to Update_Internal, which also
 * applies card lists pushed in through ProcessCreditCardDetails. Update_Internal merges site cards
 * and other cards into separate records, raises the stored level to the highest level it applied,
 * and publishes CreditCardsChangedTopic when anything was written. Each method resolves
 * IDBRepository from its own short-lived DI scope rather than holding it in the singleton.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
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

[RegisterSingleton<ICreditCardSyncService>]
public class CreditCardSyncService : SyncServiceBase<CreditCardSyncRequest, CreditCardSyncResponse, CreditCardDetails>,
                                     ICreditCardSyncService
{
    private readonly IApiService _apiService;
    private readonly ILogger<CreditCardSyncService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IPlatformService _platformService;
    private readonly IAppContext _appContext;

    /// <summary>
    /// Key of the stored sync level for credit cards, read and written by both Request_Fill and
    /// Update_Internal.
    /// </summary>
    private const string SYNC_LEVEL_KEY = "CreditCard";

    public CreditCardSyncService(
        IApiService apiService,
        ILogger<CreditCardSyncService> logger,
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
        // Any of these three topics starts a sync. Only the dirty topic can pass Force, which
        // makes Request_Fill reset the stored level to zero.
        _topicSubscriber.Subscribe<AppInitialisedTopic>(_ => Sync());

        _topicSubscriber.Subscribe<CreditCardsDirtyTopic>(m => Sync(m.Force));
        _topicSubscriber.Subscribe<SyncAllTopic>(_ => Sync());

        _logger.LogDebug("CreditCardSyncService Initialised");
    }

    protected override Func<CreditCardSyncRequest, Task<HttpCallMobileResult<CreditCardSyncResponse>>> ApiMethod => _apiService.SyncCreditCardAsync;

    /// <summary>
    /// Syncing is enabled only while the app context reports a logged-in user.
    /// </summary>
    protected override bool SyncEnabled => _appContext.UserLoggedIn;

    /// <summary>
    /// Update the request sync level from that stored in DB
    /// </summary>
    /// <param name="request">CreditCard sync levels are maintained in a key value pair (KVP) table and we get the sync level using the key CreditCard</param>
    /// <param name="force">
    /// A parameter that allows us to start sync afresh from sync level zero. Used when app version is upgraded. Rare, used when
    /// push notification or MessageHub messages are missed and we suspect a resync is necessary
    /// </param>
    /// <returns>Returns true if the request is properly formed. Returning false will abort the sync process.</returns>
    protected override bool Request_Fill(CreditCardSyncRequest request, bool force)
    {
        using var scope = _factory.CreateScope();
        var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
        
        // Writing "0" before the read below makes a forced request carry level 0 instead of the
        // last stored level. The level is written as text and read back as a long.
        if (force) dbRepository.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
        request.SyncLevel = dbRepository.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

        return true;
    }

    protected override bool Response_Process(CreditCardSyncResponse response)
    {
        // The success result is whatever Update_Internal returns, and that is always true.
        var processed = Update_Internal(response.Items);
        return processed;
    }

    public bool ProcessCreditCardDetails(IList<CreditCardDetails> creditCardDetails)
    {
        // While a sync is in progress, a pushed card list is not applied but is still reported as
        // processed with true. Nothing is written or published in that case.
        if (_isSyncing) return true;
        var processed = Update_Internal(creditCardDetails);
        return processed;
    }

    private bool Update_Internal(IList<CreditCardDetails> creditCardDetails)
    {
        var somethingChanged = false;

        using var serviceScope = _factory.CreateScope();
        var dbRepository = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();

        // Starts from the stored level, so the value written back never goes below it. For
        // example, stored 12 with applied items at levels 9 and 15 writes 15.
        var syncLevel = dbRepository.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

        // Items are applied in ascending SyncLevel order, so when the same Guid appears twice, the
        // higher-level copy is saved last and wins.
        foreach (var newCreditCard in creditCardDetails.OrderBy(x => x.SyncLevel))
        {
            var newCreditCardGuid = new CardGuid(newCreditCard.Guid);

            // Site cards are saved on every pass; each one raises the stored level and counts as a
            // change.
            if (newCreditCard.IsSite)
            {
                var existingCreditCard = dbRepository.CreditCardSite_Get(newCreditCardGuid);

                // A new site record takes Expiry and MaskedCC from the item. For an existing
                // record those two fields are not refreshed; only DisplayName, State, SiteGuids
                // and Deleted are.
                existingCreditCard ??= new CreditCardSiteDO
                {
                    Guid = newCreditCardGuid, DisplayName = newCreditCard.DisplayName, Expiry = newCreditCard.Expiry, MaskedCC = newCreditCard.Number
                };

                if (string.CompareOrdinal(existingCreditCard.DisplayName, newCreditCard.DisplayName) != 0) existingCreditCard.DisplayName = newCreditCard.DisplayName;
                existingCreditCard.State = newCreditCard.State;
                existingCreditCard.SiteGuids = newCreditCard.SiteGuids;


                existingCreditCard.Deleted = newCreditCard.Deleted;
                dbRepository.Save(existingCreditCard);

                if (syncLevel < newCreditCard.SyncLevel) syncLevel = newCreditCard.SyncLevel;
                somethingChanged = true;
            }
            else
            {
                var existingCreditCard = dbRepository.CreditCard_Get(newCreditCardGuid);

                // A non-site card is written only when it is new or when its State, Deleted flag
                // or owner name differs; Expiry and Number are not compared. An unchanged card
                // neither counts as a change nor raises the level, so stored 5 with one unchanged
                // card at level 8 stays 5.
                if (
                     existingCreditCard is null
                     || existingCreditCard.State != newCreditCard.State
                     || newCreditCard.Deleted != existingCreditCard.Deleted
                     || string.CompareOrdinal(existingCreditCard.OwnerName, newCreditCard.DisplayName) != 0
                )
                {
                    if (existingCreditCard is null)
                    {
                        existingCreditCard = new CreditCardDO
                        {
                                Guid = newCreditCardGuid,
                                OwnerName = newCreditCard.DisplayName,
                                Expiry = newCreditCard.Expiry,
                                MaskedCC = newCreditCard.Number,
                                State = newCreditCard.State,
                                Deleted = newCreditCard.Deleted,
                        };
                    }
                    else
                    {
                        existingCreditCard.OwnerName = newCreditCard.DisplayName;
                        existingCreditCard.State = newCreditCard.State;
                        existingCreditCard.Deleted = newCreditCard.Deleted;
                    }

                    dbRepository.Save(existingCreditCard);

                    if (syncLevel < newCreditCard.SyncLevel) syncLevel = newCreditCard.SyncLevel;
                    somethingChanged = true;
                }
            }
        }

        // The write is skipped only when no level was stored and no applied item raised it.
        if (syncLevel != 0) dbRepository.SyncLevel_Update(SYNC_LEVEL_KEY, syncLevel.ToString());

        if (somethingChanged)
        {
            //Publish any update
            _topicPublisher.Publish(new CreditCardsChangedTopic());
        }

        // The debug notification and the true result come back even when no item changed.
        _platformService.DebugNotification("CreditCard synced", "CreditCard synced successfully");
        return true;
    }
}
