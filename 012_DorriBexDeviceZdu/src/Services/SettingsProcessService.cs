/*
 * Applies setting changes received as SettingSyncDetail items to the settings repository, keeping
 * a stored sync level under the key "Setting" so items at or below it are skipped. Process reads
 * that level from a scoped IDBSyncRepository and applies newer items in ascending level order. It
 * then stores the highest level seen and, if anything was applied, asks IMainService to reload
 * configuration. AsLong and AsInt convert the text values and turn unparsable text into 0.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Common.ZduLib.Messages;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Services;

[RegisterScoped]
public class SettingsProcessService : ISettingsProcessService
{
    protected const string _syncLevelKey_Setting = "Setting";

    private readonly IServiceProvider _serviceProvider;
    private readonly ISettingsRepository _settingsRepository;
    private readonly ILogger<SettingsProcessService> _logger;

    public SettingsProcessService(IServiceProvider serviceProvider, ISettingsRepository settingsRepository, ILogger<SettingsProcessService> logger)
    {
        _serviceProvider = serviceProvider;
        _settingsRepository = settingsRepository;
        _logger = logger;
    }

    protected bool AsBool(string value)
    {
        // Only the first character counts: "True", "tx" and "1" give true, while "", "F" and "0"
        // give false.
        if (value.StartsWith('T') || value.StartsWith('t') || value.StartsWith('1'))
            return true;

        return false;
    }

    protected long AsLong(string value)
    {
        // A failed parse maps to 0, e.g. "abc" or "" gives 0 and "2500" gives 2500.
        if (long.TryParse(value, out var lvalue))
        {
            return lvalue;
        }
        return 0;
    }

    protected int AsInt(string value)
    {
        // Same rule as AsLong but within int range, so "3000000000" gives 0 here.
        if (int.TryParse(value, out var ivalue))
        {
            return ivalue;
        }
        return 0;
    }

    public void Process(List<SettingSyncDetail> items)
    {
        using var scope = _serviceProvider.CreateScope();
        var dbSyncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
        // Only items above this stored level are applied, and a stored 0 lets every positive level
        // through.
        var newSyncLevel = dbSyncRepository.SyncLevel_GetLongFor(_syncLevelKey_Setting);
        bool changed = false;

        // Ascending order makes the higher level win when two items set the same setting; stored 5
        // with items at 3, 7 and 6 applies 6 then 7 and skips 3.
        foreach (var item in items.Where(x => x.SyncLevel > newSyncLevel).OrderBy(x => x.SyncLevel))
        {
            switch (item.Setting)
            {
                case ZduSettingEnum.DoorAccess:
                    // The parsed number is cast straight to the enum, so unparsable text yields
                    // enum value 0.
                    _settingsRepository.DoorAccessType = (ZduDoorAccessTypeEnum)AsLong(item.Value);
                    break;

                case ZduSettingEnum.DoorPresence:
                    _settingsRepository.DoorPresenceType = (ZduDoorPresenceTypeEnum)AsLong(item.Value);
                    break;

                case ZduSettingEnum.DoorOutputDuration:
                    _settingsRepository.OutputDoorDurationMS = AsInt(item.Value);
                    break;

                case ZduSettingEnum.DoorOutputPort:
                    _settingsRepository.OutputDoorPort = AsInt(item.Value);
                    break;

                case ZduSettingEnum.MonitoringColumnFreq:
                    _settingsRepository.MonitoringColumnFrequencyMS = AsInt(item.Value);
                    break;

                case ZduSettingEnum.MonitoringColumnTimeout:
                    _settingsRepository.MonitoringColumnTimeoutSec = AsInt(item.Value);
                    break;

                case ZduSettingEnum.MonitoringTemperatureFreq:
                    _settingsRepository.MonitoringTemperatureFrequencyMS = AsInt(item.Value);
                    break;

                case ZduSettingEnum.AutoDisconnectTimeOut:
                    _settingsRepository.AutoDisconnectTimeOutMS = AsInt(item.Value);
                    break;

                case ZduSettingEnum.MonitoringSystemFrequency:
                    _settingsRepository.MonitoringSystemFrequencyMS = AsInt(item.Value);
                    break;

                case ZduSettingEnum.BeaconPower:
                    _settingsRepository.BeaconPower = AsInt(item.Value);
                    break;
            }

            // Settings the switch does not match still raise the level and set changed.
            if (newSyncLevel < item.SyncLevel)
                newSyncLevel = item.SyncLevel;

            changed = true;
        }

        // Skips the write until a level above 0 exists; otherwise the level is written even when
        // no item was new, storing the same value again.
        if (newSyncLevel > 0)
        {
            dbSyncRepository.SyncLevel_Update(_syncLevelKey_Setting, newSyncLevel.ToString());
        }

        if (changed)
        {
            _logger.LogDebug("Settings updated");
            // Reload runs once per call, after all items are applied.
            _serviceProvider.GetRequiredService<IMainService>().LoadConfig();
        }
    }
}
