/*
 * Moves cached intercom statistics into a data-push request and removes them from the cache after
 * the push succeeds. Sync_Data converts cached entries into IntercomStatisticDetailMessage objects
 * and adds them to the shared SyncContext request until the size budget runs out. It remembers
 * each added entry in _itemsProcessed. Sync_Success must run afterwards, because it deletes
 * exactly those remembered entries and flags the context when entries remain.
 */
using Microsoft.Extensions.Logging;
using System.Linq;
using DorriBex.Common.DeviceLib.Attributes;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Objects;
using System.Collections.Generic;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Services.CommendSync {
	[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
	public class IntercomStatisticSyncService : ICommendSyncService {
		private readonly ILogger _logger;
		private readonly ICommendIntercomStatisticObjectCache _commendIntercomStatisticObjectCache;
		/// <summary>
		/// Holds the entries added to the request by Sync_Data, which Sync_Success deletes from the
		/// cache.
		/// </summary>
		private readonly List<CommendIntercomStatistic> _itemsProcessed = new List<CommendIntercomStatistic>();

		public IntercomStatisticSyncService(
			ILogger logger,
			ICommendIntercomStatisticObjectCache commendIntercomStatisticObjectCache
		) {
			_logger = logger;
			_commendIntercomStatisticObjectCache = commendIntercomStatisticObjectCache;
		}

		public void Initialise() {
			_logger.LogDebug("IntercomStatisticSyncService Initialised");
		}

		public void Sync_Data(SyncContext context) {
			// The context's SyncObjectCount is passed to the cache to limit how many entries are
			// fetched.
			var syncStatistics = _commendIntercomStatisticObjectCache.Get(context.SyncObjectCount);
			
			if (!syncStatistics.Any()) {
				return;
			}
			
			foreach (var source in syncStatistics) {
				var destination = new IntercomStatisticDetailMessage {
					ImportInstant = source.ImportInstant,
					Date = source.Date,
					Hour = source.Hour,
					SiteGuid = source.SiteGuid,
					Hash = source.Hash,
					IsNoc = source.IsNoc,
					CallCount = source.CallCount,
					DurationSeconds = source.DurationSeconds,
					WaitTimeSeconds = source.WaitTimeSeconds
				};

				// Copies entries key by key into the message's own WaitTimeGrouping rather than
				// sharing the source collection.
				foreach (var keyValuePair in source.WaitTimeGrouping) {
					destination.WaitTimeGrouping[keyValuePair.Key] = keyValuePair.Value;
				}

				if (!context.CanFitMessage(destination)) {
					// Stops at the first entry that does not fit, so the entries after it stay in
					// the cache for a later push. CanFitMessage has already set HasMoreData in
					// this case.
					return;
				}
				
				// Recorded only once the entry is known to fit, so rejected entries are never
				// deleted.
				_itemsProcessed.Add(source);
				
				context.Request.IntercomStatistics.Add(destination);
			}
		}

		public void Sync_Success(SyncContext context) {
			if (!_itemsProcessed.Any()) {
				return;
			}

			foreach (var item in _itemsProcessed) {
				_commendIntercomStatisticObjectCache.Delete(item);
			}

			var count = _commendIntercomStatisticObjectCache.Count();

			// Requests another pass when the cache still holds entries, even if every fetched
			// entry fitted.
			if (count > 0) {
				context.HasMoreData_Set();
			}
		}
	}
}
