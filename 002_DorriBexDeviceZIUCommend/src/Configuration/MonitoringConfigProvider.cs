/*
 * Stores the temperature and system monitoring cron expressions in database-backed settings. Every
 * property access reads or writes through IDBSettingsRepository, with nothing cached in this
 * object.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Configuration
{
    /// <summary>
    /// The attribute requires this provider to be registered with a scoped lifetime.
    /// </summary>
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public class MonitoringConfigProvider : IMonitoringConfig
    {
        readonly string _monitoringTemperatureCronKey = "MonitoringTemperatureCron";
        readonly string _monitoringSystemCronKey = "MonitoringSystemCron";

        private readonly IDBSettingsRepository _dbSettingsRepository;

        public MonitoringConfigProvider(
            IDBSettingsRepository dbSettingsRepository
        )
        {
            _dbSettingsRepository = dbSettingsRepository;
        }

        public string MonitoringTemperatureCron
        {
            // An unset key reads as an empty string; the system cron property behaves the same
            // way.
            get => _dbSettingsRepository.Value_Get<string>(_monitoringTemperatureCronKey, "");
            set => _dbSettingsRepository.Value_Set(_monitoringTemperatureCronKey, value);
        }

        public string MonitoringSystemCron
        {
            get => _dbSettingsRepository.Value_Get<string>(_monitoringSystemCronKey, "");
            set => _dbSettingsRepository.Value_Set(_monitoringSystemCronKey, value);
        }
    }
}
