/*
 * Applies setting values received from the server to the monitoring configuration and the settings
 * repository. Process maps one SettingSyncDetail by its setting number onto a single property. For
 * the history-minute settings it also notes whether the event, movement or payment history window
 * changed. Those notes are kept in fields across items and read by Process_Complete, which marks
 * the matching data type as awaiting a hash sync, forces that sync and clears the note. The
 * explicit ISettingsProcessService.Process passes a received list to the base class's Process.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services;
/// <summary> The settings process service</summary>
/// <seealso cref="SettingsProcessServiceBase{SettingSyncDetail}" />
/// <seealso cref="ISettingsProcessService" />
public class SettingsProcessService : SettingsProcessServiceBase<SettingSyncDetail>, ISettingsProcessService
{
    private readonly ISettingsRepository _settingsRepository;
    private readonly IMonitoringConfig _monitoringConfig;
    /// <summary>
    /// Set by Process when an event history window changes and cleared by Process_Complete; one
    /// flag covers both the fine and the coarse window.
    /// </summary>
    private bool _eventHistoryChanged;
    private bool _movementHistoryChanged;
    private bool _paymentHistoryChanged;
    /// <summary>Initializes a new instance of the <see cref="SettingsProcessService" /> class.</summary>
    /// <param name="serviceProvider">The service provider.</param>
    /// <param name="logger">The logger.</param>
    /// <param name="settingsRepository">The settings repository.</param>
    /// <param name="monitoringConfig">The monitoring config.</param>
    public SettingsProcessService(IServiceProvider serviceProvider, ILogger<SettingsProcessService> logger, ISettingsRepository settingsRepository
                                , IMonitoringConfig monitoringConfig)
        : base(serviceProvider, logger)
    {
        _settingsRepository = settingsRepository;
        _monitoringConfig = monitoringConfig;
    }

    /// <summary>The process.</summary>
    /// <param name="item">The item.</param>
    /// <returns>A bool.</returns>
    protected override bool Process(SettingSyncDetail item)
    {
        // The raw setting number is cast to ZiuSettingEnum; a number with no matching case changes
        // nothing and the method still returns true.
        switch ((ZiuSettingEnum)item.Setting)
        {
            case ZiuSettingEnum.MonitorTemperatureCron:
                // Cron values are stored as received, without being parsed here.
                _monitoringConfig.MonitoringTemperatureCron = item.Value;
                break;

            case ZiuSettingEnum.MonitorSystemCron:
                _monitoringConfig.MonitoringSystemCron = item.Value;
                break;

            case ZiuSettingEnum.ZiuTimeZone:
                _settingsRepository.TimeZone = item.Value;
                break;

            case ZiuSettingEnum.EntervoConnectionString:
                _settingsRepository.EntervoConnectionString = item.Value;
                break;

            case ZiuSettingEnum.EntervoEventFineCron:
                _settingsRepository.EntervoEventFineCron = item.Value;
                break;

            case ZiuSettingEnum.EntervoEventCoarseCron:
                _settingsRepository.EntervoEventCoarseCron = item.Value;
                break;

            case ZiuSettingEnum.EntervoEventFineHistoryMinutes:
                // A new value only counts as a change when its integer form differs from the
                // stored one. With 60 stored, "60" leaves everything as it is, while "120" sets
                // the flag and stores 120.
                if (_settingsRepository.EntervoEventFineHistoryMinutes != AsInt(item.Value))
                {
                    _eventHistoryChanged = true;
                    _settingsRepository.EntervoEventFineHistoryMinutes = AsInt(item.Value);
                }
                break;

            case ZiuSettingEnum.EntervoEventCoarseHistoryMinutes:
                if (_settingsRepository.EntervoEventCoarseHistoryMinutes != AsInt(item.Value))
                {
                    _eventHistoryChanged = true;
                    _settingsRepository.EntervoEventCoarseHistoryMinutes = AsInt(item.Value);
                }
                break;

            case ZiuSettingEnum.EntervoEventObjectCount:
                // The object-count setting is stored under the repository's block-count property.
                _settingsRepository.EntervoEventBlockCount = AsInt(item.Value);
                break;
            case ZiuSettingEnum.EntervoMovementFineCron:
                _settingsRepository.EntervoMovementFineCron = item.Value;
                break;

            case ZiuSettingEnum.EntervoMovementCoarseCron:
                _settingsRepository.EntervoMovementCoarseCron = item.Value;
                break;

            case ZiuSettingEnum.EntervoMovementFineHistoryMinutes:
                // Movement history minutes follow the same compare-then-store rule and set the
                // movement flag.
                if (_settingsRepository.EntervoMovementFineHistoryMinutes != AsInt(item.Value))
                {
                    _movementHistoryChanged = true;
                    _settingsRepository.EntervoMovementFineHistoryMinutes = AsInt(item.Value);
                }
                break;

            case ZiuSettingEnum.EntervoMovementCoarseHistoryMinutes:
                if (_settingsRepository.EntervoMovementCoarseHistoryMinutes != AsInt(item.Value))
                {
                    _movementHistoryChanged = true;
                    _settingsRepository.EntervoMovementCoarseHistoryMinutes = AsInt(item.Value);
                }
                break;

            case ZiuSettingEnum.EntervoMovementObjectCount:
                _settingsRepository.EntervoMovementBlockCount = AsInt(item.Value);
                break;
            case ZiuSettingEnum.EntervoPaymentFineCron:
                _settingsRepository.EntervoPaymentFineCron = item.Value;
                break;

            case ZiuSettingEnum.EntervoPaymentCoarseCron:
                _settingsRepository.EntervoPaymentCoarseCron = item.Value;
                break;

            case ZiuSettingEnum.EntervoPaymentFineHistoryMinutes:
                // Payment history minutes use the same rule and set the payment flag.
                if (_settingsRepository.EntervoPaymentFineHistoryMinutes != AsInt(item.Value))
                {
                    _paymentHistoryChanged = true;
                    _settingsRepository.EntervoPaymentFineHistoryMinutes = AsInt(item.Value);
                }
                break;

            case ZiuSettingEnum.EntervoPaymentCoarseHistoryMinutes:
                if (_settingsRepository.EntervoPaymentCoarseHistoryMinutes != AsInt(item.Value))
                {
                    _paymentHistoryChanged = true;
                    _settingsRepository.EntervoPaymentCoarseHistoryMinutes = AsInt(item.Value);
                }
                break;
        }
        // Returns true for every item, whether or not its setting was recognised.
        return true;
    }
    /// <summary>Process complete.</summary>
    protected override void Process_Complete()
    {
        // Base completion runs first, then each changed history kind is handled in turn.
        base.Process_Complete();
        if (_eventHistoryChanged)
        {
            // The awaiting flag is written before the forced sync is requested. The change flag is
            // reset afterwards, so a later batch with no history changes does not force another
            // hash sync.
            _settingsRepository.EntervoEventAwaitingHashSync = true;
            // Resolved directly from _serviceProvider, without creating a scope.
            _serviceProvider.GetRequiredService<IEntervoEventHashSyncService>().SyncNow_Force();
            _eventHistoryChanged = false;
        }
        if (_movementHistoryChanged)
        {
            _settingsRepository.EntervoMovementAwaitingHashSync = true;
            _serviceProvider.GetRequiredService<IEntervoMovementHashSyncService>().SyncNow_Force();
            _movementHistoryChanged = false;
        }
        if (_paymentHistoryChanged)
        {
            _settingsRepository.EntervoPaymentAwaitingHashSync = true;
            _serviceProvider.GetRequiredService<IEntervoPaymentHashSyncService>().SyncNow_Force();
            _paymentHistoryChanged = false;
        }
    }
    /// <summary>
    /// Explicit implementation, so the interface's list-based Process reaches the base class method
    /// instead of the single-item override.
    /// </summary>
    void ISettingsProcessService.Process(List<SettingSyncDetail> items) => base.Process(items);
}
