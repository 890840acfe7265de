/*
 * Mirrors the site sync for the user's vehicles, keeping the local vehicle table current through
 * delta requests keyed by a stored "Vehicle" sync level. App-start, vehicles-dirty and sync-all
 * topics each call the inherited Sync, and the dirty topic can force a full resync. Request_Fill
 * puts the stored level into the request. Response_Process upserts the returned vehicles, raises
 * the level to the highest one seen and publishes VehiclesChangedTopic when anything was saved.
 * Each method resolves the repository from a fresh DI scope.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle;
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
	[RegisterSingletonAttribute<IVehicleSyncService>]
	public class VehicleSyncService : SyncServiceBase<VehicleSyncRequest, VehicleSyncResponse, VehicleDetails>, IVehicleSyncService, IAutoInitialise
	{
		private readonly IApiService _apiService;
		private readonly ILogger<VehicleSyncService> _logger;
		private readonly IServiceScopeFactory _factory;
		private readonly ITopicSubscriber _topicSubscriber;
		private readonly ITopicPublisher _topicPublisher;
		private readonly IPlatformService _platformService;
		private readonly IAppContext _appContext;
		/// <summary>
		/// Separate key, so vehicle and site levels advance on their own.
		/// </summary>
		private const string SYNC_LEVEL_KEY = "Vehicle";

		public VehicleSyncService(
			IApiService apiService, ILogger<VehicleSyncService> logger, IServiceScopeFactory factory, ITopicSubscriber messageHubSubscriber,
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
			_topicSubscriber.Subscribe<AppInitialisedTopic>(_ => Sync());
			// Force comes from the dirty message; true resets the stored level to zero before the
			// request is built.
			_topicSubscriber.Subscribe<VehiclesDirtyTopic>(m => Sync(m.Force));
			_topicSubscriber.Subscribe<DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics.SyncAllTopic>(_ => Sync());
			_logger.LogDebug("VehicleSyncService Initialised");
		}

		protected override Func<VehicleSyncRequest, Task<HttpCallMobileResult<VehicleSyncResponse>>> ApiMethod => _apiService.SyncVehiclesAsync;

		/// <summary>
		/// Without a logged-in user there are no vehicles to fetch.
		/// </summary>
		protected override bool SyncEnabled => _appContext.UserLoggedIn;

		protected override bool Request_Fill(VehicleSyncRequest request, bool force)
		{
			using (var scope = _factory.CreateScope())
			{
				var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();

				// Resetting to "0" before the read makes the server resend every vehicle, which
				// rebuilds local state after drift.
				if (force)
				{
					repo.SyncLevel_Update(SYNC_LEVEL_KEY, "0");
				}

				request.SyncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);
			}

			return true;
		}

		protected override bool Response_Process(VehicleSyncResponse response)
		{
			bool changed = false;

			using (var scope = _factory.CreateScope())
			{
				var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				// The starting point for the running maximum below, so the stored level only ever
				// rises.
				var syncLevel = repo.SyncLevel_GetLongFor(SYNC_LEVEL_KEY);

				// Sorting by level means that when one guid appears twice, the newer change is
				// applied last and wins.
				foreach (var item in response.Items.OrderBy(x => x.SyncLevel))
				{
					var itemGuid = new global::DorriBex.Common.Mobile.Application.UserLib.Guids.VehicleGuid(item.Guid);

					var dbObj = repo.Vehicle_Get(itemGuid);
					if (dbObj == null)
					{
						dbObj = new VehicleDO
						{
							Guid = itemGuid
						};
					}

					dbObj.Plate = item.Plate;
					dbObj.State = item.State;
					dbObj.DisplayName = item.DisplayName;
					// The wire type value is cast straight to the local enum, so both sides must
					// share the same numbering.
					dbObj.Type = (global::DorriBex.Common.Mobile.Application.UserLib.Enumerations.VehicleTypeEnum)item.Type;
					dbObj.Lpr = item.Lpr;
					dbObj.Deleted = item.Deleted;
					// The response field is named ExpireDateLocal, but it is stored as
					// ExpiryDateLocal.
					dbObj.ExpiryDateLocal = item.ExpireDateLocal;
					repo.Save(dbObj);

					// For a stored level of 3 with items at 4 and 9, this ends at 9.
					if (syncLevel < item.SyncLevel)
					{
						syncLevel = item.SyncLevel;
					}

					changed = true;
				}

				// A zero level is never written back, so an empty first sync leaves the key as it
				// was.
				if (syncLevel != 0)
				{
					repo.SyncLevel_Update(SYNC_LEVEL_KEY, syncLevel.ToString());
				}
			}

			if (changed)
			{
				// Published after the scope is disposed, so listeners read data that has already
				// been saved.
				_topicPublisher.Publish(new VehiclesChangedTopic());
			}

			_platformService.DebugNotification("Vehicles synced", "Vehicles synced successfully");

			return true;
		}

	}
}
