/*
 * Exposes two cron schedule strings, one for temperature and one for system monitoring, as
 * properties. Each get and set goes straight to the settings repository under a fixed key, with
 * nothing cached.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public class MonitoringConfigProvider : IMonitoringConfigBase
    {
        private const string _monitoringTemperatureCronKey = "MonitoringTemperatureCron";
        private const string _monitoringSystemCronKey = "MonitoringSystemCron";

        private readonly IDBSettingsRepository _dbSettingsRepository;

        //*****************************************************************************
        public MonitoringConfigProvider(IDBSettingsRepository dbSettingsRepository)
        {
            _dbSettingsRepository = dbSettingsRepository;
        }

        public string MonitoringTemperatureCron 
        { 
            // An unset key yields the "" default given here, which as a schedule for
            // CronService.Register means removal.
            get => _dbSettingsRepository.Value_Get(_monitoringTemperatureCronKey, ""); 
            set => _dbSettingsRepository.Value_Set(_monitoringTemperatureCronKey, value); 
        }
		public string MonitoringSystemCron
        {
            get => _dbSettingsRepository.Value_Get(_monitoringSystemCronKey, "");
            set => _dbSettingsRepository.Value_Set(_monitoringSystemCronKey, value); 
        }
    }
}
