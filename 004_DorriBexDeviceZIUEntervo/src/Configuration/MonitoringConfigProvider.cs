/*
 * Exposes the temperature and system monitoring cron expressions as properties backed by the
 * database settings store. Every get and set goes straight to IDBSettingsRepository under a fixed
 * key, and nothing is held in this object.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Configuration
{
    /// <summary>
    /// The attribute requires this provider to be registered with a scoped lifetime.
    /// </summary>
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public class MonitoringConfigProvider: IMonitoringConfig
    {
        #region Private data members
        
        private readonly IDBSettingsRepository _dbSettingsRepository;
        
        private const string _monitoringTemperatureCronKey = "MonitoringTemperatureCron";
        public string MonitoringTemperatureCron
        {
            // Passes an empty string as the default argument for a key that has no stored value.
            get => this._dbSettingsRepository.Value_Get(_monitoringTemperatureCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_monitoringTemperatureCronKey, value);
        }
        
        private const string _monitoringSystemCronKey = "MonitoringSystemCron";
        public string MonitoringSystemCron
        {
            get => this._dbSettingsRepository.Value_Get(_monitoringSystemCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_monitoringSystemCronKey, value);
        }
        #endregion
        
        public MonitoringConfigProvider(IDBSettingsRepository dbSettingsRepository)
        {
            this._dbSettingsRepository = dbSettingsRepository;
        }
    }
}
