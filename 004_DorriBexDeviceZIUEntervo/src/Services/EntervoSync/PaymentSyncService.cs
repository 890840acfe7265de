/*
 * Turns cached Entervo payments into PaymentDetailMessage entries for an outgoing push and clears
 * them from the cache once that push succeeds. Sync_Data converts a batch, fills the SyncContext
 * request until the size budget is spent, and records each payment it added. Sync_Success deletes
 * only those recorded payments and sets HasMoreData while the cache still holds more. The recorded
 * list lives in the instance, so both calls must use the same one.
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
public class PaymentSyncService : IEntervoSyncService
{
    private readonly ILogger _logger;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IEntervoPaymentObjectCache _entervoPaymentObjectCache;
    /// <summary>
    /// Payments actually placed in the request; Sync_Success deletes these and only these from the
    /// cache.
    /// </summary>
    private readonly List<EntervoPayment> _itemsProcessed = new();


    public PaymentSyncService(
        ILogger logger,
        ISettingsRepository settingsRepository,
        IEntervoPaymentObjectCache entervoPaymentObjectCache)
    {
        _logger = logger;
        _settingsRepository = settingsRepository;
        _entervoPaymentObjectCache = entervoPaymentObjectCache;
    }

    /// <inheritdoc />
    public void Initialise()
    {
        _logger.LogDebug($"{nameof(PaymentSyncService)} Initialised");
    }

    /// <inheritdoc />
    public void Sync_Data(SyncContext context)
    {
        // The batch size is bounded by SyncObjectCount; with nothing cached the request gets no
        // payments.
        var datalist = _entervoPaymentObjectCache.Get(context.SyncObjectCount);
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
            // An empty setting or an unknown TZDB identifier both give UTC, so a bad zone name
            // shifts instants but never fails the sync.
            timezone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ?? DateTimeZone.Utc;
        }

        foreach (var data in datalist)
        {
            var processedRecord = new PaymentDetailMessage();
            processedRecord.LocalDateTime = data.LocalDateTime;
            // Lenient resolution pushes a time in a daylight-saving gap forward and picks the
            // earlier instant for an ambiguous time, so no payment is dropped by a zone change.
            processedRecord.Instant = data.LocalDateTime.InZoneLeniently(timezone).ToInstant();
            processedRecord.ImportInstant = data.ImportInstant;
            processedRecord.Hash = data.Hash;
            processedRecord.Device = data.Device.ToString();
            processedRecord.Facility = data.Facility.ToString();
            // Amounts are divided by 100M and come out as decimals, so a stored 1250 becomes
            // 12.50.
            processedRecord.RevenueGross = data.RevenueGross / 100M;
            processedRecord.RevenueGst = data.RevenueGST / 100M;
            // A null Tariff becomes an empty tariff code instead of null.
            processedRecord.TariffCode = data.Tariff?.ToString() ?? "";
            processedRecord.Type = data.Type;
            processedRecord.CardNumber = data.EPan;

            //check if added will exceed size
            if (!context.CanFitMessage(processedRecord))
            {
                // A payment that would overflow the size budget stops the loop. It stays in the
                // cache for the next push, and HasMoreData is already set.
                return;
            }

            //track what we have processed
            _itemsProcessed.Add(data);

            //record it
            context.Request.Payments.Add(processedRecord);
        }
    }

    /// <inheritdoc />
    public void Sync_Success(SyncContext context)
    {
        if (_itemsProcessed.Any())
        {
            foreach (EntervoPayment entervoPayment in _itemsProcessed)
            {
                //only delete payments synced
                _entervoPaymentObjectCache.Delete(entervoPayment);
            }

            //if cache still has records then enable retrieve
            if (_entervoPaymentObjectCache.Count() > 0)
            {
                context.HasMoreData_Set();
            }
        }
    }
}
