/*
 * Keeps the local site table in step with the server by requesting only changes above a stored
 * sync level. Initialise subscribes to app-start, sites-dirty and sync-all topics, and each one
 * calls the inherited Sync; sites-dirty passes its Force flag along. The overrides supply
 * SyncServiceBase with the server call, the login gate, the request filling and the response
 * merge. The stored level under the "Site" key is the only state shared between Request_Fill and
 * Response_Process. Each of them opens its own DI scope, so this singleton never holds a
 * repository between calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Site;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Topics;

namespace DorriBex.Mobile.Application.User.Common.Services.Sync
{
	[RegisterSingletonAttribute<ISiteSyncService>]
	public class SiteSyncService : SyncServiceBase<SiteSyncRequest, SiteSyncResponse, SiteDetails>, ISiteSyncService, IAutoInitialise
	{
		private readonly IApiService _apiService;
		private readonly ILogger<SiteSyncService> _logger;
		private readonly IServiceScopeFactory _factory;
		private readonly ITopicSubscriber _topicSubscriber;
		private readonly ITopicPublisher _topicPublisher;
		private readonly IPlatformService _platformService;
		private readonly IAppContext _appContext;
		/// <summary>
		/// Row key in the repository's sync-level table, kept apart from other entities' keys such
		/// as "Vehicle".
		/// </summary>
		private const string SYNC_LEVEL_KEY = "Site";

		public SiteSyncService(
			IApiService apiService, ILogger<SiteSyncService> logger, IServiceScopeFactory factory, ITopicSubscriber messageHubSubscriber,
			ITopicPublisher messageHubPublisher, IPlatformService platformService, IAppContext appContext) : base(logger)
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
			// Every subscription calls the same Sync, so any of these topics starts the same pull.
			_topicSubscriber.Subscribe<AppInitialisedTopic>(_ => Sync());
			_topicSubscriber.Subscribe<SitesDirtyTopic>(m => Sync(m.Force));
			_topicSubscriber.Subscribe<DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics.SyncAllTopic>(_ => Sync());
			_logger.LogDebug("SiteSyncService Initialised");
		}

		/// <summary>
		/// Method group bound once per access; the base class receives this delegate rather than
		/// calling IApiService directly.
		/// </summary>
		protected override Func<SiteSyncRequest, Task<HttpCallMobileResult<SiteSyncResponse>>> ApiMethod => _apiService.SyncSitesAsync;

		/// <summary>
		/// Sync is gated on a logged-in user, since the site list is per user.
		/// </summary>
		protected override bool SyncEnabled => _appContext.UserLoggedIn;

		/// <summary>
		/// Prepares the delta request; it always returns true, so filling never vetoes the call.
		/// </summary>
		protected override bool Request_Fill(SiteSyncRequest request, bool force)
		{
			using (var scope = _factory.CreateScope())
			{
				var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

				// A forced sync writes "0" before the read below, so the request asks for
				// everything since level zero and the full list is resent.
				if (force)
				{
					repo.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
				}

				request.SyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
			}

			return true;
		}

		/// <summary>
		/// Merges the server's site deltas into the local store and moves the stored level forward.
		/// </summary>
		protected override bool Response_Process(SiteSyncResponse response)
		{
			bool changed = false;

			using (var scope = _factory.CreateScope())
			{
				var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				// Starts from the stored level so that it never moves backwards when every
				// returned item is older.
				var syncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

				// Ascending order applies older changes first, so a later version of the same guid
				// overwrites an earlier one.
				foreach (var item in response.Items.OrderBy(x => x.SyncLevel))
				{
					var itemGuid = new global::DorriBex.Common.Mobile.Application.UserLib.Guids.SiteGuid(item.Guid);

					var dbObj = repo.Site_Get(itemGuid);
					// An unknown guid becomes a new row, so the loop upserts; deleted items are
					// saved with the Deleted flag rather than removed.
					if (dbObj == null)
					{
						dbObj = new SiteDO
						{
							Guid = itemGuid
						};
					}

					dbObj.Address = item.Address;
					dbObj.Code = item.Code;
					// Coordinates are cast to double for storage, and the country is stored as the
					// numeric value of its enum.
					dbObj.Latitude = (double)item.Lat;
					dbObj.Longitude = (double)item.Lon;
					dbObj.CountryId = (long)item.Country.ToEnum();
					dbObj.GeoFenceRadius = item.GeoFenceRadius;
					dbObj.Name = item.Name;
					dbObj.TimeZone = item.TimeZone;
					dbObj.ImageGuid = item.ImageGuid;
					dbObj.ImageThumbnailGuid = item.ImageThumbnailGuid;
					dbObj.HasExtraInfo = item.HasExtraInfo;
					dbObj.HasBookings = item.HasBookings;
					dbObj.GateOpenMessage = item.GateOpenMessage;
					dbObj.DoorOpenMessage = item.DoorOpenMessage;
					dbObj.SessionVehicleRequiredMessage = item.SessionVehicleRequiredMessage;
					dbObj.SessionVehicleRequiredInstructions = item.SessionVehicleRequiredInstructions;
					dbObj.DiscountName = item.DiscountName;
					dbObj.Deleted = item.Deleted;
					repo.Save(dbObj);

					// Running maximum: if the stored level is 5 and items arrive at 6 and 7, it
					// ends at 7 and the next request asks from 7.
					if (syncLevel < item.SyncLevel)
					{
						syncLevel = item.SyncLevel;
					}

					changed = true;
				}

				// Skips the write only when the level is still zero, for example when nothing is
				// stored yet and the response is empty.
				if (syncLevel != 0)
				{
					repo.SyncLevel_Update(SYNC_LEVEL_KEY, syncLevel.ToString());
				}
			}

			// Listeners are told only when at least one item was saved, even if its content was
			// unchanged.
			if (changed)
			{
				_topicPublisher.Publish(new SitesChangedTopic());
			}

			_platformService.DebugNotification("Sites synced", "Sites synced successfully");

			return true;
		}

	}
}
