/*
 * Imports Entervo event records for a time window into the local event cache, skipping records
 * already seen by hash, and reports the outcome as a ZIU event. Initialise subscribes to config,
 * start-up, cron, process-now and deprovisioning topics. Cron ticks carry a fine or coarse flag,
 * topic requests always run fine, and every trigger passes the provisioning check before the base
 * class's ProcessNow. ProcessNow_Do turns the flag into a look-back window and hands it to
 * Process. Process reads the source in blocks, each through a fresh unit of work, and publishes
 * DataChangedTopic once if anything was stored. ProcessHistory runs the same import for a
 * caller-chosen window.
 */
using NodaTime;
using NodaTime.Text;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.EntervoLib.DAL;
using DorriBex.Device.EntervoLib.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Cron;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Model;
using DorriBex.Device.ZIU.Entervo.Topics;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;

/// <summary><see cref="IEntervoEventProcessor"/>
/// <para>Scoped</para></summary>
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoEventProcessor : ProcessorBase<IEntervoEventProcessor>, IEntervoEventProcessor
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ICronService _cronService;
    private readonly IUnsecureHashProvider _unsecureHashProvider;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IClock _clock;
    private readonly IEntervoEventObjectCache _entervoEventObjectCache;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IZiuEventService _eventService;
    private readonly IProvisioningConfig _provisioningConfig;
    private readonly ILogger _logger;

    /// <summary>
    /// Used both as the name given to the base class and as the prefix of each log line and import
    /// message.
    /// </summary>
    private const string _processorName = "EventProcessor";

    // cron control values
    private const string _cronFineKey = "EntervoEventFineCron";
    private const string _cronCoarseKey = "EntervoEventCoarseCron";

    public EntervoEventProcessor(IServiceProvider serviceProvider, ICronService cronService, IUnsecureHashProvider unsecureHashProvider, ISettingsRepository settingsRepository, IClock clock, IEntervoEventObjectCache entervoEventObjectCache, IScopedTopicSubscriber topicSubscriber, ITopicPublisher topicPublisher, IZiuEventService eventService, IProvisioningConfig provisioningConfig, ILogger logger) : base(_processorName, serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _cronService = cronService;
        _unsecureHashProvider = unsecureHashProvider;
        _settingsRepository = settingsRepository;
        _clock = clock;
        _entervoEventObjectCache = entervoEventObjectCache;
        _topicSubscriber = topicSubscriber;
        _topicPublisher = topicPublisher;
        _eventService = eventService;
        _provisioningConfig = provisioningConfig;
        _logger = logger;
    }

    // deduplicate datum with rubbish in one part of them, like the rubbish 9600 datum values in site 7121
    // we still re-request them but the same ones won't get requested continually (needs work in cache object to cater for multiple hashes from different datums)
    private static readonly HashSet<string> _unParseableDatums = new();

    /// <summary>
    /// Subscriptions are set up before Config_Load runs, so the fine and coarse crons are
    /// registered here and again on every ConfigChangedTopic.
    /// </summary>
    public void Initialise()
    {
        _topicSubscriber.Subscribe<IEntervoEventProcessor, ConfigChangedTopic>(Config_Load);
        _topicSubscriber.Subscribe<IEntervoEventProcessor, AppRunningTopic>(AppStarted);
        _topicSubscriber.Subscribe<IEntervoEventProcessor, EntervoEventProcessCron>(ProcessNow_Trigger_Cron);
        _topicSubscriber.Subscribe<IEntervoEventProcessor, ProcessNowTopic>(ProcessNow_Trigger_Topic);
        _topicSubscriber.Subscribe<IEntervoEventProcessor, DeProvisionedTopic>(DeProvisioned);
        _logger.LogDebug("{processorName} Initialised", _processorName);
        Config_Load();
    }

    /// <summary>
    /// Sets the sync flag on AppRunningTopic, so a run after start-up is handed to the hash sync
    /// service instead of importing while the flag is set.
    /// </summary>
    private bool AppStarted()
    {
        _settingsRepository.EntervoEventAwaitingHashSync = true;
        return true;
    }

    /// <summary>
    /// Registers two schedules under fixed keys. Each tick publishes EntervoEventProcessCron, whose
    /// Fine flag (true for the fine key, false for the coarse key) picks the look-back length in
    /// ProcessNow_Do.
    /// </summary>
    private bool Config_Load()
    {
        _cronService.Register(_cronFineKey, _settingsRepository.EntervoEventFineCron, new EntervoEventProcessCron(true));
        _cronService.Register(_cronCoarseKey, _settingsRepository.EntervoEventCoarseCron, new EntervoEventProcessCron(false));
        return true;
    }

    /// <summary>
    /// Removes both schedules by the same keys Config_Load used, so no further cron-driven imports
    /// are raised after deprovisioning.
    /// </summary>
    private bool DeProvisioned()
    {
        _cronService.Remove(_cronFineKey);
        _cronService.Remove(_cronCoarseKey);
        return true;
    }

    /// <summary>
    /// Handles "*" exactly and "Events" case-insensitively (so "events" also matches), both as a
    /// fine run; any other process type returns false without starting work.
    /// </summary>
    private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
    {
        if (topic.ProcessType == "*")
        {
            return ProcessNow_Trigger(true);
        }

        if (string.Compare(topic.ProcessType, "Events", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return ProcessNow_Trigger(true);
        }
        return false;
    }

    private bool ProcessNow_Trigger_Cron(EntervoEventProcessCron cron)
    {
        return ProcessNow_Trigger(cron.Fine);
    }

    /// <summary>
    /// Cron and topic triggers both funnel through here, so neither starts an import while the
    /// device is not provisioned.
    /// </summary>
    private bool ProcessNow_Trigger(bool fine)
    {
        if (!_provisioningConfig.IsProvisioned)
        {
            return false;
        }
        return ProcessNow(fine);
    }

    protected override async Task ProcessNow_Do(object? data)
    {
        // A null payload is treated as a coarse run.
        var fine = (bool?) data ?? false;

        // during startup, after Code is hashed, fetch the last WINDOW seconds
        if (_settingsRepository.EntervoEventAwaitingHashSync)
        {
            _logger.LogDebug("{processorName}.Process Deferred awaiting HashSync", _processorName);
            // The import is not run now. The sync service receives a callback that resolves a
            // processor from a new root scope and re-enters the trigger path with the same fine
            // flag, so the provisioning check is applied again when it fires.
            var hashSyncService = _serviceProvider.GetRequiredService<IEntervoEventHashSyncService>();
            hashSyncService.SyncNow(() =>
            {
                using var scope = Program.ServiceProvider.CreateScope();
                if (scope.ServiceProvider.GetRequiredService<IEntervoEventProcessor>() is not EntervoEventProcessor entervoEventProcessor) return;
                entervoEventProcessor.ProcessNow_Trigger(fine);
            });
            return;
        }
        
        var instant = _clock.GetCurrentInstant();

        // A TimeZone id the provider doesn't know falls back to UTC rather than failing.
        var dateTimeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ?? DateTimeZone.Utc;
        var zoned = instant.InZone(dateTimeZone);
        LocalDateTime startLocalDateTime;
        // Start is now minus the fine or coarse history minutes in site local time; e.g. with 15
        // fine minutes at 10:00 local the window starts at 09:45.
        if (fine)
        {
            startLocalDateTime = zoned.PlusMinutes(0 - _settingsRepository.EntervoEventFineHistoryMinutes).LocalDateTime;
        }
        else
        {
            startLocalDateTime = zoned.PlusMinutes(0 - _settingsRepository.EntervoEventCoarseHistoryMinutes).LocalDateTime;
        }

        var finishLocalDateTime = zoned.LocalDateTime;
        // The finish is pushed an hour past now, so in the example above the window runs 09:45 to
        // 11:00 local and records stamped up to an hour after the current local time still fall
        // inside it.
        finishLocalDateTime = finishLocalDateTime.PlusHours(1);
        _logger.LogDebug("{processorName}.Process {localDateTime} {fine}", _processorName, startLocalDateTime, fine ? "fine" : "");

        var blockCount = _settingsRepository.EntervoEventBlockCount;
        // Runs with hash checking on, so records that overlapping fine and coarse windows read
        // again are counted as duplicates rather than stored twice.
        var result = await Process(blockCount, startLocalDateTime, finishLocalDateTime, dateTimeZone, true);
        
        _logger.LogInformation("{processorName}.Process Import Complete Added {addCount}, duplicate {duplicateCount}, error {errorCount}, passes {passCount}", _processorName, result.AddCount, result.DuplicateCount, result.ErrorCount, result.PassCount);
        var message = $"{_processorName}.Process Import Complete Added {result.AddCount}, duplicate {result.DuplicateCount}, error {result.ErrorCount}, passes {result.PassCount}";
        // Errors outrank the other outcomes: one error gives FacilityImportProblem even if records
        // were added; otherwise zero added gives FacilityImportNone, and anything added gives
        // FacilityImportProcessed.
        if (result.ErrorCount > 0) _eventService.EventAdd(ZiuEventEnum.FacilityImportProblem, message);
        else if (result.AddCount == 0) _eventService.EventAdd(ZiuEventEnum.FacilityImportNone, message);
        else _eventService.EventAdd(ZiuEventEnum.FacilityImportProcessed, message);
    }

    /// <summary>
    /// Imports an arbitrary local window at once, without the provisioning check or hash-sync
    /// deferral that timed runs go through, and returns the counts to the caller instead of raising
    /// a ZIU event.
    /// </summary>
    public async Task<ImportResultModel> ProcessHistory(LocalDateTime fromDateTime, LocalDateTime toDateTime)
    {
        var dateTimeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ?? DateTimeZone.Utc;
        var blockCount = _settingsRepository.EntervoEventBlockCount;
        return await Process(blockCount, fromDateTime, toDateTime, dateTimeZone, true);
    }

    /// <summary>
    /// Returns counts of added, duplicate, skipped and errored records and of non-empty passes; one
    /// bad record is logged and counted without stopping the import.
    /// </summary>
    private async Task<ImportResultModel> Process(long blockSize, LocalDateTime fromDateTime, LocalDateTime toDateTime, DateTimeZone dateTimeZone, bool useHash)
    {
        long offset = 0;

        // args for get
        var dateTimePattern = LocalDateTimePattern.CreateWithInvariantCulture("yyyyMMddHHmmss");
        // Datum bounds are built as "01", the fourteen-digit yyyyMMddHHmmss local time, then eight
        // zeros, the same layout that Substring(2, 14) later reads the timestamp back from.
        var fromDatum = "01" + dateTimePattern.Format(fromDateTime) + "00000000";
        var toDatum = "01" + dateTimePattern.Format(toDateTime) + "00000000";

        // track results
        var result = new ImportResultModel(_processorName);

        // get count
        long recordCount;
        long langRef;
        // The language reference read here is reused for every block; the record count is only
        // logged.
        using (var scope = _serviceProvider.CreateScope())
        {
            var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
            langRef = await unitOfWork.Entervo_LanguageRef();
            recordCount = await unitOfWork.Events_Count(fromDatum, toDatum, langRef);
            _logger.LogDebug("{processorName}.Process expected RecordCount {recordCount}", _processorName, recordCount);
        }

        var dataAdded = false;
        
        // Each pass opens its own scope and unit of work and advances offset by blockSize, e.g.
        // 500 gives offsets 0, 500, 1000, until a block comes back empty, so PassCount counts only
        // non-empty blocks.
        while (true)
        {
            using var scope = _serviceProvider.CreateScope();

            var unitOfWork= scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
            var eventDos = await unitOfWork.Events_Get(fromDatum, toDatum, langRef, offset, blockSize - 1);

            if (!eventDos.Any())
            {
                break;
            }

            foreach (var eventDo in eventDos)
            {
                try
                {
                    // generate the hash code for this code.
                    var hash = eventDo.Hash_Get_V1(_unsecureHashProvider);

                    // store the datum in the cache and flag as 'processed' by using the hash algorithm as the identifier
                    if (useHash && _entervoEventObjectCache.Exists(hash))
                    {
                        // The hash is checked before the text, so a record already in the cache
                        // counts as a duplicate even if its text is empty.
                        result.DuplicateCount++;
                        continue;
                    }

                    //zeroReason: typically sensor - some initcodes seem to have no text
                    if (String.IsNullOrEmpty(eventDo.Text))
                    {
                        result.SkipCount = (result.SkipCount ?? 0) + 1; // ?? 0 is for fody weaving which strips off nullability
                        continue;
                    }


                    result.AddCount++;

                    var datum = eventDo.Datum.Substring(2, 14);
                    // A timestamp that failed to parse once is skipped quietly on later records
                    // and runs, since the set is static and nothing here removes entries.
                    if (_unParseableDatums.Contains(datum)) continue;

                    // generate the local time
                    var datumParse = dateTimePattern.Parse(datum);
                    if (!datumParse.Success)
                    {
                        // Recorded before throwing so only the first occurrence of a bad timestamp
                        // is logged and counted as an error.
                        _unParseableDatums.Add(datum);
                        // FIle stuff rubbish values
                        // Site::7121 Datum::01201241027229960000 Message::Alarm Activation Mrecord - Wand [197995] Battery Status F[Battery Low]
                        throw new Exception($"unable to parse datetime '{datum}'");
                    }

                    // store in the cache
                    var entervoEvent = new EntervoEvent
                    {
                        LocalDateTime = datumParse.Value,
                        ImportInstant = _clock.GetCurrentInstant(),
                        Device = eventDo.DeviceCode.ToString(),
                        Facility = eventDo.FacilityCode.ToString(),
                        Text = eventDo.Text ?? "",
                        Code = eventDo.EventCode.ToString(),
                        Hash = hash
                    };
                    // The stored event keeps the site local time, with the import instant taken
                    // separately from the clock.
                    _entervoEventObjectCache.Add(entervoEvent);

                    // add a copy to the duplicate check cache
                    if (useHash)
                    {
                        // The duplicate-check entry carries the hash and the record's instant;
                        // InZoneLeniently maps a local time in a daylight-saving gap or overlap to
                        // an instant instead of throwing.
                        var hashCacheObject = new HashObjectBase
                        {
                            Hash = hash, Instant = datumParse.Value.InZoneLeniently(dateTimeZone).ToInstant()
                        };
                        _entervoEventObjectCache.Add(hashCacheObject);
                    }

                    dataAdded = true;
                }
                catch (Exception ex)
                {
                    // Logs the raw datum so the bad source record can be found; the loop then
                    // continues with the next record.
                    _logger.LogError(ex, "{processorName}.Process Error importing record with Datum {datum}", _processorName, eventDo.Datum);
                    result.ErrorCount++;
                }
            }

            offset += blockSize;
            result.PassCount++;
        }

        if (dataAdded)
        {
            // Published once per import, after all blocks, and only if at least one event was
            // stored.
            _topicPublisher.Publish(new DataChangedTopic());
        }

        return result;
    }

}
