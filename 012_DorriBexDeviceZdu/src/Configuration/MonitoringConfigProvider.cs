/*
 * Exposes the two monitoring cron schedule strings as properties backed by the SQLite settings
 * store. Each getter reads the stored value under a fixed key and each setter writes straight
 * back, so this object keeps no copy of either value. The class is registered as scoped and marked
 * as requiring that lifetime.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.CommonLib.Attributes;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Configuration
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    [RegisterScoped<IMonitoringConfig>]
    public class MonitoringConfigProvider : IMonitoringConfig
    {
        private const string _monitoringTemperatureCronKey = "MonitoringTemperatureCron";
        private const string _monitoringSystemCronKey = "MonitoringSystemCron";

        private readonly ISQLiteSettingsRepository _dbSettingsRepository;

        public MonitoringConfigProvider
            (
                ISQLiteSettingsRepository dbSettingsRepository
            )
        {
            _dbSettingsRepository = dbSettingsRepository;
        }

        public string MonitoringTemperatureCron
        {
            get
            {
                // An unset key yields the empty-string default, not null; the system cron getter
                // does the same.
                return _dbSettingsRepository.Value_Get(_monitoringTemperatureCronKey, "");
            }
            set
            {
                _dbSettingsRepository.Value_Set(_monitoringTemperatureCronKey, value);
            }
        }

        public string MonitoringSystemCron
        {
            get
            {
                return _dbSettingsRepository.Value_Get(_monitoringSystemCronKey, "");
            }
            set
            {
                _dbSettingsRepository.Value_Set(_monitoringSystemCronKey, value);
            }
        }


    }
}
