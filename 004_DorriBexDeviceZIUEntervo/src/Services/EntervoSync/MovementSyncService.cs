/*
 * Turns cached Entervo movements into MovementDetailMessage entries for an outgoing push request
 * and removes them from the cache once the push has succeeded. Sync_Data fills the SyncContext
 * request until its size budget runs out and remembers each movement it added. Sync_Success,
 * called after a successful push, deletes exactly those movements from the cache and flags more
 * data if any remain. Both calls must run on the same instance, because the remembered list is the
 * only link between them.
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

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class MovementSyncService : IEntervoSyncService
{
    private readonly ILogger _logger;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IEntervoMovementObjectCache _entervoMovementObjectCache;
    /// <summary>
    /// Holds the movements that Sync_Data added to the request; nothing leaves the cache until
    /// Sync_Success walks this list.
    /// </summary>
    private readonly List<EntervoMovement> _itemsProcessed = new();


    public MovementSyncService(
        ILogger logger,
        ISettingsRepository settingsRepository,
        IEntervoMovementObjectCache entervoMovementObjectCache)
    {
        _logger = logger;
        _settingsRepository = settingsRepository;
        _entervoMovementObjectCache = entervoMovementObjectCache;
    }

    /// <inheritdoc />
    public void Initialise()
    {
        _logger.LogDebug($"{nameof(MovementSyncService)} Initialised");
    }

    /// <inheritdoc />
    public void Sync_Data(SyncContext context)
    {
        // Asks the cache for a batch bounded by SyncObjectCount; an empty batch returns at once
        // and leaves the request untouched.
        var datalist = _entervoMovementObjectCache.Get(context.SyncObjectCount);
        if (!datalist.Any())
        {
            return;
        }

        //values for this batch
        DateTimeZone timezone;
        if (string.IsNullOrEmpty(_settingsRepository.TimeZone))
        {
            timezone = DateTimeZone.Utc;
        }
        else
        {
            // GetZoneOrNull returns null for an identifier the TZDB does not know, so a misspelt
            // zone falls back to UTC instead of throwing.
            timezone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ?? DateTimeZone.Utc;
        }

        foreach (var data in datalist)
        {
            var processedRecord = new MovementDetailMessage();
            processedRecord.LocalDateTime = data.LocalDateTime;
            // InZoneLeniently never throws. A local time inside a daylight-saving gap is moved
            // forward by the length of the gap, and a time in a repeated hour takes the earlier
            // instant.
            processedRecord.Instant = data.LocalDateTime.InZoneLeniently(timezone).ToInstant();
            processedRecord.ImportInstant = data.ImportInstant;
            processedRecord.Hash = data.Hash;
            processedRecord.Device = data.Device;
            processedRecord.Facility = data.Facility;
            processedRecord.LicencePlate = data.LicencePlate;
            // The cast through int depends on the cache enum and MovementTypeEnum sharing the same
            // numeric values.
            processedRecord.Type = (Common.ZIULib.Enumerations.MovementTypeEnum)(int)data.Type;
            processedRecord.NativeType = data.NativeType;
            processedRecord.CardNumber = data.ReferenceNumber;

            //check if added will exceed size
            if (!context.CanFitMessage(processedRecord))
            {
                // The first movement that does not fit ends the batch. It and every later one stay
                // cached, and CanFitMessage has already flagged more data.
                return;
            }

            //track what we have processed
            _itemsProcessed.Add(data);

            //record it
            context.Request.Movements.Add(processedRecord);
        }
    }

    /// <inheritdoc />
    public void Sync_Success(SyncContext context)
    {
        if (_itemsProcessed.Any())
        {
            foreach (EntervoMovement entervoMovement in _itemsProcessed)
            {
                //only delete movements synced
                _entervoMovementObjectCache.Delete(entervoMovement);
            }

            //if cache still has records then enable retrieve
            if (_entervoMovementObjectCache.Count() > 0)
            {
                context.HasMoreData_Set();
            }
        }
    }
}
