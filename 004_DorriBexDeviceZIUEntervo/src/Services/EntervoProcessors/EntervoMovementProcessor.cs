using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Enumerations;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.Extensions;
using DorriBex.Device.EntervoLib.DAL;
using DorriBex.Device.ZIU.Entervo.Cron;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Model;
using NodaTime;
using NodaTime.Extensions;
using DorriBex.Device.ZIU.Entervo.Topics;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.EntervoLib.DAL.DO;
using DorriBex.Device.EntervoLib.Enums;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class EntervoMovementProcessor : ProcessorBase<IEntervoMovementProcessor>, IEntervoMovementProcessor
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ICronService _cronService;
    private readonly IUnsecureHashProvider _unsecureHashProvider;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IClock _clock;
    private readonly IEntervoMovementObjectCache _entervoMovementObjectCache;
    private readonly IScopedTopicSubscriber _topicSubscriber;
    private readonly ITopicPublisher _topicPublisher;
    private readonly IZiuEventService _eventService;
    private const string _processorName = "MovementProcessor";
    private readonly IProvisioningConfig _provisioningConfig;
    private readonly ILogger _logger;
    private const string _cronFineKey = "EntervoMovementFineCron";
    private const string _cronCoarseKey = "EntervoMovementCoarseCron";

    public EntervoMovementProcessor(IServiceProvider serviceProvider,
        ICronService cronService, IUnsecureHashProvider unsecureHashProvider,
        ISettingsRepository settingsRepository, IClock clock, IEntervoMovementObjectCache entervoMovementObjectCache,
        IScopedTopicSubscriber topicSubscriber, ITopicPublisher topicPublisher, IZiuEventService eventService, IProvisioningConfig provisioningConfig, ILogger logger) : base(_processorName, serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _cronService = cronService;
        _unsecureHashProvider = unsecureHashProvider;
        _settingsRepository = settingsRepository;
        _clock = clock;
        _entervoMovementObjectCache = entervoMovementObjectCache;
        _topicSubscriber = topicSubscriber;
        _topicPublisher = topicPublisher;
        _eventService = eventService;
        _provisioningConfig = provisioningConfig;
        _logger = logger;
    }

    public void Initialise()
    {
        _topicSubscriber.Subscribe<IEntervoMovementProcessor, ConfigChangedTopic>(Config_Load);
        _topicSubscriber.Subscribe<IEntervoMovementProcessor, AppRunningTopic>(AppStarted);
        _topicSubscriber.Subscribe<IEntervoMovementProcessor, EntervoMovementProcessCron>(ProcessNow_Trigger_Cron);
        _topicSubscriber.Subscribe<IEntervoMovementProcessor, ProcessNowTopic>(ProcessNow_Trigger_Topic);
        _topicSubscriber.Subscribe<IEntervoMovementProcessor, DeProvisionedTopic>(DeProvisioned);
        _logger.LogDebug("{processorName} Initialised", _processorName);
        Config_Load();
    }

    private bool AppStarted()
    {
        // Every restart forces a hash sync before the first import runs.
        _settingsRepository.EntervoMovementAwaitingHashSync = true;
        return true;
    }

    private bool Config_Load()
    {
        // Re-registering the same keys on each config change replaces the schedules with the
        // current cron expressions.
        _cronService.Register(_cronFineKey, _settingsRepository.EntervoMovementFineCron, new EntervoMovementProcessCron(true));
        _cronService.Register(_cronCoarseKey, _settingsRepository.EntervoMovementCoarseCron, new EntervoMovementProcessCron(false));
        return true;
    }

    private bool DeProvisioned()
    {
        _cronService.Remove(_cronFineKey);
        _cronService.Remove(_cronCoarseKey);
        return true;
    }

    private bool ProcessNow_Trigger_Topic(ProcessNowTopic topic)
    {
        if (topic.ProcessType == "*")
        {
            return ProcessNow_Trigger(true);
        }
        // Only "*" or "Movements", in any case, triggers a run; manual triggers always use the
        // fine window.
        return String.Compare(topic.ProcessType, "Movements", StringComparison.OrdinalIgnoreCase) == 0 && ProcessNow_Trigger(true);
    }

    private bool ProcessNow_Trigger_Cron(EntervoMovementProcessCron cron)
    {
        return ProcessNow_Trigger(cron.Fine);
    }

    private bool ProcessNow_Trigger(bool fine)
    {
        // Nothing runs while unprovisioned; false is returned so the trigger is reported as not
        // handled.
        if (!_provisioningConfig.IsProvisioned)
        {
            return false;
        }
        return ProcessNow(fine);
    }

    protected override async Task ProcessNow_Do(object? data)
    {
        var fine = (bool?)data ?? false;

        // After app start the hash cache must be rebuilt before importing; otherwise every record
        // would look new and be added twice. The import is deferred and re-triggered once the sync
        // finishes.
        if (_settingsRepository.EntervoMovementAwaitingHashSync)
        {
            _logger.LogDebug("{processorName}.Process Deferred awaiting HashSync", _processorName);
            _serviceProvider.GetRequiredService<IEntervoMovementHashSyncService>().SyncNow(() =>
            {
                // The callback runs later, outside this processor's scope, so a fresh scope
                // resolves a new processor instance rather than reusing this one, which may
                // already be disposed.
                using var scope = Program.ServiceProvider.CreateScope();
                if (scope.ServiceProvider.GetRequiredService<IEntervoMovementProcessor>() is not EntervoMovementProcessor entervoMovementProcessor) return;
                entervoMovementProcessor.ProcessNow_Trigger(fine);
            });
            return;
        }

        var currentInstant = _clock.GetCurrentInstant();

        // An unknown or empty zone id falls back to UTC rather than failing the import.
        var timeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ?? DateTimeZone.Utc;
        var currentZonedInstant = currentInstant.InZone(timeZone);

        LocalDateTime fromDateTime;
        if (fine)
        {
            // Fine runs look back a short window, coarse runs a longer one; overlap between runs
            // is expected and absorbed by the hash check.
            fromDateTime = currentZonedInstant.PlusMinutes(-_settingsRepository.EntervoMovementFineHistoryMinutes).LocalDateTime;
        }
        else
        {
            fromDateTime = currentZonedInstant.PlusMinutes(-_settingsRepository.EntervoMovementCoarseHistoryMinutes).LocalDateTime;
        }

        // The upper bound is pushed one hour past local now, so records stamped slightly ahead of
        // this clock, or on the repeated hour when clocks go back, are still included.
        var toDateTime = currentZonedInstant.LocalDateTime;
        toDateTime = toDateTime.PlusHours(1);

        _logger.LogDebug("{processorName}.Process {localDateTime} {fine}", _processorName, fromDateTime, fine ? "fine" : "");

        var blockCount = _settingsRepository.EntervoMovementBlockCount;

        // Scheduled runs always check hashes, so re-reading the overlapping window does not
        // duplicate records.
        var result = await Process(blockCount, fromDateTime, toDateTime, timeZone, true);

        _logger.LogInformation("{processorName}.Process Import Complete Added {addCount}, duplicate {duplicateCount}, error {errorCount}, passes {passCount}", _processorName, result.AddCount, result.DuplicateCount, result.ErrorCount, result.PassCount);

        var message =
            $"{_processorName}.Process Import Complete Added {result.AddCount}, duplicate {result.DuplicateCount}, error {result.ErrorCount}, passes {result.PassCount}";
        // Errors take precedence: a run with any error is reported as an error even if records
        // were added.
        if (result.ErrorCount > 0)
        {
            _eventService.EventAdd(ZiuEventEnum.MovementImportError, message);
        }
        else if (result.AddCount == 0)
        {
            _eventService.EventAdd(ZiuEventEnum.MovementImportEmpty, message);
        }
        else
        {
            _eventService.EventAdd(ZiuEventEnum.MovementImportSuccess, message);
        }

    }

    public async Task<ImportResultModel> ProcessHistory(LocalDateTime fromDateTime, LocalDateTime toDateTime)
    {
        var timeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(_settingsRepository.TimeZone) ?? DateTimeZone.Utc;
        // History imports use the event block count setting, not the movement one used by
        // scheduled runs.
        var blockSize = _settingsRepository.EntervoEventBlockCount;

        return await Process(blockSize, fromDateTime, toDateTime, timeZone, true);
    }

    private async Task<ImportResultModel> Process(long blockSize, LocalDateTime fromDateTime, LocalDateTime toDateTime, DateTimeZone dateTimeZone, bool useHash)
    {
        var offset = 0L;

        var result = new ImportResultModel(_processorName);

        var dataAdded = false;

        while (true)
        {
            using var scope = _serviceProvider.CreateScope();
            var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
            // The last argument is passed as blockSize - 1, so with a block count of 100 and
            // offset 200 the call covers rows 200 to 299; offset then advances by the full block
            // size.
            var entryList = await unitOfWork.Transactions_Entry_Get(fromDateTime, toDateTime, offset, blockSize - 1);

            // An empty block ends the loop, so one pass past the data is always fetched; a block
            // size of zero or less would never advance the offset.
            if (!entryList.Any())
            {
                break;
            }

            foreach (var item in entryList)
            {
                dataAdded |= ProcessRecord(item, dateTimeZone, result, useHash);
            }

            offset += blockSize;
            result.PassCount++;
        }

        // Exits are paged from the start independently of entries, and PassCount totals both
        // loops.
        offset = 0;

        while (true)
        {
            using var scope = _serviceProvider.CreateScope();
            var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
            var exitList = await unitOfWork.Transactions_Exit_Get(fromDateTime, toDateTime, offset, blockSize - 1);

            if (!exitList.Any())
            {
                break;
            }

            foreach (var item in exitList)
            {
                dataAdded |= ProcessRecord(item, dateTimeZone, result, useHash);
            }

            offset += blockSize;
            result.PassCount++;
        }

        // A single DataChangedTopic is published per run, only when at least one record was added.
        if (dataAdded)
        {
            _topicPublisher.Publish(new DataChangedTopic());
        }

        return result;
    }

    private bool ProcessRecord(TransactionDO item, DateTimeZone dateTimeZone, ImportResultModel result, bool useHash)
    {
        try
        {
            var hash = item.Hash_Get_V1(_unsecureHashProvider);

            // With useHash false the duplicate check and the hash record are both skipped.
            if (useHash && _entervoMovementObjectCache.Exists(hash))
            {
                result.DuplicateCount++;
                return false;
            }
            // AddCount is raised before the object is built, so a record that then throws is
            // counted both as added and as an error.
            result.AddCount++;
            var obj = new EntervoMovement
            {
                LocalDateTime = item.ActionTime.ToLocalDateTime(),
                Instant = item.ActionTime.ToLocalDateTime().InZoneLeniently(dateTimeZone).ToInstant(),
                ImportInstant = _clock.GetCurrentInstant(),
                Device = item.DeviceCode,
                Facility = item.FacilityCode,
                Hash = hash,
                ReferenceNumber = item.EPan,
                LicencePlate = item.LicencePlate ?? "",
                NativeType = item.TransactionType,
                Type = (int)TypeMap(item.TransactionType)
            };

            // The movement is cached before its hash; if the hash add fails the record is counted
            // as an error, not recorded as seen, and may be imported again next run.
            _entervoMovementObjectCache.Add(obj);

            if (useHash)
            {
                var hashObj = new HashObjectBase
                {
                    Hash = hash,
                    Instant = obj.Instant
                };
                _entervoMovementObjectCache.Add(hashObj);
            }
            return true;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "{processorName}.Process Error importing record with EPan {ePan}", _processorName, item.EPan);
            result.ErrorCount++;
        }
        return false;
    }

    private MovementTypeEnum TypeMap(string nativeTypeString)
    {
        // Non-numeric native types map to None rather than failing the record.
        if (!long.TryParse(nativeTypeString, out var nativeType)) return MovementTypeEnum.None;
        // The parsed long is narrowed to int before casting, so values outside the int range wrap
        // instead of throwing; unlisted codes fall through to None.
        switch ((EntervoTransactionTypeEnum)(int)nativeType)
        {
            case EntervoTransactionTypeEnum.Session:
            case EntervoTransactionTypeEnum.Reservation:
            case EntervoTransactionTypeEnum.SessionCustomerAdded:
            case EntervoTransactionTypeEnum.SessionCustomerRemoved:
                return MovementTypeEnum.Customer;

            case EntervoTransactionTypeEnum.Subscription:
                return MovementTypeEnum.Subscription;

            case EntervoTransactionTypeEnum.EventSubscription:
            case EntervoTransactionTypeEnum.EventSession:
            case EntervoTransactionTypeEnum.EventReservation:
            case EntervoTransactionTypeEnum.EventCustomerAdded:
                return MovementTypeEnum.Event;

            case EntervoTransactionTypeEnum.Staff:
                return MovementTypeEnum.Staff;
        }
        return MovementTypeEnum.None;
    }
}
