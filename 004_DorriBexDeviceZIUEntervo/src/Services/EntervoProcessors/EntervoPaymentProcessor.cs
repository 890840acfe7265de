/*
 * Imports Entervo payment rows for a time window, merges each group of rows into one
 * EntervoPayment, skips those whose hash is already in the payment cache and stores the rest with
 * their hash records. Initialise subscribes topic handlers and registers a fine and a coarse cron
 * job. Cron and ProcessNowTopic triggers go to the inherited ProcessNow only when provisioned, and
 * the import itself runs in the ProcessNow_Do override. While the awaiting-hash-sync setting is
 * true (set at app start) a run is handed to the hash sync service instead. Each run logs its
 * counts, records a fail, skip or pass event, and publishes DataChangedTopic if anything was
 * added.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.EntervoLib.DAL;
using DorriBex.Device.EntervoLib.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Cron;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Model;
using DorriBex.Device.ZIU.Entervo.Topics;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoPaymentProcessor : ProcessorBase<IEntervoPaymentProcessor>, IEntervoPaymentProcessor
{
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Used only by Config_Load and DeProvisioned, under the two cron keys below.
    /// </summary>
    private readonly ICronService _cronService;
    private readonly IUnsecureHashProvider _unsecureHashProvider;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IEntervoPaymentObjectCache _entervoPaymentObjectCache;
    private readonly IClock _clock;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IZiuEventService _eventService;
    private readonly IProvisioningConfig _provisioningConfig;
    private readonly ILogger _logger;

    private const string _processorName = "PaymentProcessor";
    private const string _cronFineKey = "EntervoPaymentFineCron";
    /// <summary>
    /// Config_Load registers under these keys and DeProvisioned removes under the same keys, so
    /// both cron jobs stay addressable.
    /// </summary>
    private const string _cronCoarseKey = "EntervoPaymentCoarseCron";

    public EntervoPaymentProcessor(IServiceProvider serviceProvider, ICronService cronService,
        IUnsecureHashProvider unsecureHashProvider, ISettingsRepository settingsRepository,
        IEntervoPaymentObjectCache entervoPaymentObjectCache, IClock clock, IScopedTopicSubscriber topicSubscriber,
        ITopicPublisher topicPublisher, IZiuEventService eventService, IProvisioningConfig provisioningConfig,
        ILogger logger) : base(_processorName, serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _cronService = cronService;
        _unsecureHashProvider = unsecureHashProvider;
        _settingsRepository = settingsRepository;
        _entervoPaymentObjectCache = entervoPaymentObjectCache;
        _clock = clock;
        _topicSubscriber = topicSubscriber;
        _topicPublisher = topicPublisher;
        _eventService = eventService;
        _provisioningConfig = provisioningConfig;
        _logger = logger;
    }

    /// <summary>
    /// Loads the config once straight after subscribing, so both cron jobs are registered before
    /// any ConfigChangedTopic arrives.
    /// </summary>
    public void Initialise()
    {
        _topicSubscriber.Subscribe<IEntervoPaymentProcessor, ConfigChangedTopic>(Config_Load);
        _topicSubscriber.Subscribe<IEntervoPaymentProcessor, AppRunningTopic>(AppStarted);
        _topicSubscriber.Subscribe<IEntervoPaymentProcessor, EntervoPaymentProcessCron>(ProcessNow_Trigger_Cron);
        _topicSubscriber.Subscribe<IEntervoPaymentProcessor, ProcessNowTopic>(ProcessNow_Trigger_Topic);
        _topicSubscriber.Subscribe<IEntervoPaymentProcessor, DeProvisionedTopic>(DeProvisioned);

        _logger.LogDebug("{processorName} Initialised", _processorName);

        Config_Load();
    }

    /// <summary>
    /// Forces the first run after start to defer to hash sync, so the cache's hashes are in place
    /// before duplicates are checked.
    /// </summary>
    private bool AppStarted()
    {
        _settingsRepository.EntervoPaymentAwaitingHashSync = true;

        return true;
    }

    /// <summary>
    /// The fine job's topic carries true and the coarse job's carries false;
    /// ProcessNow_Trigger_Cron passes that flag on to pick the history window.
    /// </summary>
    private bool Config_Load()
    {
        _cronService.Register(_cronFineKey, _settingsRepository.EntervoPaymentFineCron,
            new EntervoPaymentProcessCron(true));
        _cronService.Register(_cronCoarseKey, _settingsRepository.EntervoPaymentCoarseCron,
            new EntervoPaymentProcessCron(false));

        return true;
    }

    /// <summary>
    /// Only the schedule stops; a ProcessNowTopic still arrives, and ProcessNow_Trigger refuses it
    /// whenever IsProvisioned is false.
    /// </summary>
    private bool DeProvisioned()
    {
        _cronService.Remove(_cronFineKey);
        _cronService.Remove(_cronCoarseKey);

        return true;
    }

    /// <summary>
    /// Runs a fine import for "*" (exact match) or for "Payments" in any case. For example,
    /// "payments" runs, but "Movements" returns false without processing.
    /// </summary>
    private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
    {
        if (topic.ProcessType == "*")
        {
            return ProcessNow_Trigger(true);
        }

        return string.Compare(topic.ProcessType, "Payments", StringComparison.OrdinalIgnoreCase) == 0 &&
               ProcessNow_Trigger(true);
    }

    private bool ProcessNow_Trigger_Cron(EntervoPaymentProcessCron cron)
    {
        return ProcessNow_Trigger(cron.Fine);
    }

    /// <summary>
    /// Returns false without running when not provisioned; otherwise returns whatever ProcessNow
    /// returns.
    /// </summary>
    private bool ProcessNow_Trigger(bool fine)
    {
        if (!_provisioningConfig.IsProvisioned) return false;

        return ProcessNow(fine);
    }

    protected override async Task ProcessNow_Do(object? data)
    {
        // The data is read as a nullable bool, so null or false gives a coarse run and only true
        // gives a fine one.
        var fine = (bool?)data == true;

        // Can't process yet if need hash sync first
        if (_settingsRepository.EntervoPaymentAwaitingHashSync)
        {
            _logger.LogDebug("{processorName}.Process Deferred awaiting HashSync", _processorName);
            // Nothing is imported on this call. When sync finishes, the callback builds a fresh
            // scope from Program.ServiceProvider and re-triggers with the same flag through a new
            // processor instance. This method never clears the awaiting flag.
            _serviceProvider.GetRequiredService<IEntervoPaymentHashSyncService>().SyncNow(() =>
            {
                using var scope = Program.ServiceProvider.CreateScope();
                if (scope.ServiceProvider.GetRequiredService<IEntervoPaymentProcessor>() is not
                    EntervoPaymentProcessor processor) return;

                processor.ProcessNow_Trigger((bool?)fine == true);
            });

            return;
        }

        var now = _clock.GetCurrentInstant();

        // A missing or unknown time-zone id falls back to UTC, so local times are then read as
        // UTC.
        var dateTimeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ??
                           DateTimeZone.Utc;

        var now_tz = now.InZone(dateTimeZone);

        // The window starts a configured number of minutes back. For example, with 15 fine minutes
        // at 10:00 local, fromDateTime is 09:45.
        LocalDateTime fromDateTime;
        if (fine)
        {
            fromDateTime = now_tz.PlusMinutes(0 - _settingsRepository.EntervoPaymentFineHistoryMinutes).LocalDateTime;
        }
        else
        {
            fromDateTime = now_tz.PlusMinutes(0 - _settingsRepository.EntervoPaymentCoarseHistoryMinutes)
                .LocalDateTime;
        }

        var toDateTime = now_tz.LocalDateTime;
        // The end is one hour past local now, so the example window is 09:45 to 11:00, and rows
        // stamped up to an hour ahead are still included.
        toDateTime = toDateTime.PlusHours(1);

        _logger.LogDebug("{processorName}.Process {localDateTime} {fine}", _processorName,
            fromDateTime, fine ? "fine" : "");

        var result = await Process(fromDateTime, toDateTime, dateTimeZone, true);

        _logger.LogInformation(
            "{processorName}.Process Import Complete Added {addCount}, duplicate {duplicateCount}, error {errorCount}, passes {passCount}",
            _processorName, result.AddCount, result.DuplicateCount, result.ErrorCount, result.PassCount);

        var eventText =
            $"{_processorName}.Process Import Complete Added {result.AddCount}, duplicate {result.DuplicateCount}, error {result.ErrorCount}, passes {result.PassCount}";
        // Errors take priority over adds. For example, 3 added with 1 error records Fail, and 0
        // added with 5 duplicates records Skip.
        if (result.ErrorCount > 0)
        {
            _eventService.EventAdd(ZiuEventEnum.EntervoPaymentsImportFail, eventText);
        }
        else if (result.AddCount == 0)
        {
            _eventService.EventAdd(ZiuEventEnum.EntervoPaymentsImportSkip, eventText);
        }
        else
        {
            _eventService.EventAdd(ZiuEventEnum.EntervoPaymentsImportPass, eventText);
        }
    }

    /// <summary>
    /// Imports a caller-chosen range with hashing on, so payments already cached count as
    /// duplicates. It skips the provisioning and awaiting-sync checks and adds no log line or
    /// event.
    /// </summary>
    public async Task<ImportResultModel> ProcessHistory(LocalDateTime fromDateTime, LocalDateTime toDateTime)
    {
        var dateTimeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ??
                           DateTimeZone.Utc;

        return await Process(fromDateTime, toDateTime, dateTimeZone, true);
    }

    /// <summary>
    /// Uses one DI scope per run for the IUnitOfWork read, and publishes DataChangedTopic at most
    /// once, and only if at least one payment was stored.
    /// </summary>
    private async Task<ImportResultModel> Process(LocalDateTime fromDateTime, LocalDateTime toDateTime,
        DateTimeZone dateTimeZone, bool useHash)
    {
        var result = new ImportResultModel(_processorName);

        var dataAdded = false;

        using (var scope = _serviceProvider.CreateScope())
        {
            var paymentGetDOs = await scope.ServiceProvider.GetRequiredService<IUnitOfWork>()
                .Payments_Get(fromDateTime, toDateTime);
            dataAdded |= ProcessRecords(paymentGetDOs, dateTimeZone, result, useHash);
        }

        if (dataAdded)
        {
            _topicPublisher.Publish<DataChangedTopic>(new DataChangedTopic());
        }

        return result;
    }

    private bool ProcessRecords(List<PaymentDO> items, DateTimeZone dateTimeZone, ImportResultModel result, bool useHash)
    {
        var dataAdded = false;

        // Distinct on the anonymous type compares all three key values, so each (IdLocal,
        // IdDevice, Block) group is visited once however many rows it has.
        foreach (var g in items.Select(x => new
                 {
                     x.IdLocal,
                     x.IdDevice,
                     x.Block
                 })
                 .Distinct())
        {
            // Sorting by Sequence decides which row supplies the header fields and which Type
            // assignment wins.
            var itms = items
                .Where(x => x.IdLocal == g.IdLocal && x.IdDevice == g.IdDevice && x.Block == g.Block)
                .OrderBy(x => x.Sequence);
            var itemOb = new EntervoPayment();

            foreach (var itm in itms)
            {
                // Header fields come from the first row in sequence order whose ActionTime is not
                // default; if ActionTime stays default, a later row overwrites them.
                if (itemOb.LocalDateTime == default)
                {
                    itemOb.LocalDateTime = itm.ActionTime;
                    itemOb.Facility = itm.Facility;
                    itemOb.Device = itm.Device;
                    itemOb.EPan = itm.EPan;
                    itemOb.Tariff = itm.Tariff;
                }

                // Only ArtRef 1 to 6 count. For example, rows of 1000/2 for 5.00 and 1002/2 for
                // 0.50 give RevenueGross 5.00 and RevenueGST 0.50.
                if (itm.ArtClassRef == 1000 && itm.ArtRef is >= 1 and <= 6) itemOb.RevenueGross += itm.Amount;
                if (itm.ArtClassRef == 1002 && itm.ArtRef is >= 1 and <= 6) itemOb.RevenueGST += itm.Amount;

                // A later matching row overrides an earlier Type, so a 1003 row after a 1004/1300
                // row leaves Facility.
                if (itm.ArtClassRef == 1004 && itm.ArtRef == 1300)
                    itemOb.Type = PaymentTypeEnum.OtherCash;
                if (itm.ArtClassRef == 1003) itemOb.Type = PaymentTypeEnum.Facility;
            }

            dataAdded |= ProcessRecord(itemOb, dateTimeZone, result, useHash);
        }

        return dataAdded;
    }

    private bool ProcessRecord(EntervoPayment itemDO, DateTimeZone dateTimeZone, ImportResultModel result,
        bool useHash)
    {
        try
        {
            // The hash is computed before ImportInstant, Instant and Hash are assigned below.
            var hash = itemDO.Hash_Get_V1(_unsecureHashProvider);

            if (useHash && _entervoPaymentObjectCache.Exists(hash))
            {
                // A duplicate returns false and is counted only in DuplicateCount.
                result.DuplicateCount++;
                return false;
            }

            // AddCount rises before the cache writes, so a record whose Add throws is counted in
            // both AddCount and ErrorCount.
            result.AddCount++;

            itemDO.ImportInstant = _clock.GetCurrentInstant();
            // NodaTime's lenient mapping takes the earlier offset for an ambiguous local time and
            // shifts a skipped one forward by the gap, so daylight-saving changes never throw
            // here.
            itemDO.Instant = itemDO.LocalDateTime.InZoneLeniently(dateTimeZone).ToInstant();

            itemDO.Hash = hash;
            _entervoPaymentObjectCache.Add(itemDO);

            if (useHash)
            {
                // The hash record carries the payment's own Instant, not the import time.
                var hashOb = new HashObjectBase
                {
                    Hash = hash,
                    Instant = itemDO.Instant
                };

                _entervoPaymentObjectCache.Add(hashOb);
            }

            return true;
        }
        catch (Exception ex)
        {
            // A failing record is logged with its EPan and counted, and the loop in ProcessRecords
            // goes on to the next group.
            _logger.LogError(ex, "{processorName}.Process Error importing record with EPan {ePan}",
                _processorName, itemDO.EPan);
            result.ErrorCount++;
        }

        return false;
    }
}
