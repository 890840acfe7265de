/*
 * Turns cached Entervo events into EventDetailMessage entries of a sync request and removes them
 * from the cache after a successful sync. Sync_Data takes up to context.SyncObjectCount events and
 * converts each local time to an instant using the configured time zone. It adds messages until
 * the context has no room, recording each added event. Sync_Success deletes those recorded events
 * from the cache and sets the more-data flag when any events remain.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services.EntervoSync;
/// <summary> The event sync service</summary>
/// <seealso cref="IEntervoSyncService" />
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EventSyncService(ILogger logger, ISettingsRepository settingsRepository, IEntervoEventObjectCache entervoEventObjectCache) : IEntervoSyncService
{
    private readonly ILogger _logger = logger;
    private readonly ISettingsRepository _settingsRepository = settingsRepository;
    private readonly IEntervoEventObjectCache _entervoEventObjectCache = entervoEventObjectCache;
    private readonly List<EntervoEvent> _itemsProcessed = [];
    /// <summary>Initialises this instance.</summary>
    public void Initialise() => _logger.LogDebug("EventSyncService Initialised");
    /// <summary> Synchronization data</summary>
    /// <param name="context">The context.</param>
    public void Sync_Data(SyncContext context)
    {
        var items = _entervoEventObjectCache.Get(context.SyncObjectCount);
        if (!items.Any())
            return;

        DateTimeZone tz;
        // An empty setting gives UTC, and a zone id the TZDB provider does not know also falls
        // back to UTC instead of failing.
        if (string.IsNullOrEmpty(_settingsRepository.TimeZone))
            tz = DateTimeZone.Utc;
        else
            tz = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ?? DateTimeZone.Utc;

        foreach (var item in items)
        {
            var evt = new EventDetailMessage();
            evt.LocalDateTime = item.LocalDateTime;
            // Lenient mapping never throws. An ambiguous local time during a clock change takes
            // the earlier offset, and one in a skipped gap is moved forward by the gap, so 02:30
            // in a one-hour spring-forward gap becomes 03:30 local.
            evt.Instant = item.LocalDateTime.InZoneLeniently(tz).ToInstant();
            evt.ImportInstant = item.ImportInstant;
            evt.Hash = item.Hash;
            evt.Device = item.Device;
            evt.Facility = item.Facility;
            evt.Details = item.Text;
            evt.Code = item.Code;
            // The event that does not fit, and every event after it in this batch, stays cached
            // for a later run.
            if (!context.CanFitMessage(evt))
                break;

            _itemsProcessed.Add(item);
            context.Request.Events.Add(evt);
        }
    }
    /// <summary>Sync successful.</summary>
    /// <param name="context">The context.</param>
    public void Sync_Success(SyncContext context)
    {
        if (_itemsProcessed.Any())
        {
            foreach (var item in _itemsProcessed)
            {
                _entervoEventObjectCache.Delete(item);
            }
            // Counted after the deletes, so only events not sent in this request keep the
            // more-data flag set.
            if (_entervoEventObjectCache.Count() > 0)
            {
                context.HasMoreData_Set();
            }
        }
    }
}
