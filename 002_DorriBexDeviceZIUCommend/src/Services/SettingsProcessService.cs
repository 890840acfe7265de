/*
 * Applies synced setting entries: the base class walks the list and calls Process for each item.
 * Process routes each value, by its setting kind, into the monitoring config or the settings
 * repository. Site mappings arrive as a serialized message and replace the whole stored mapping
 * table while holding a shared lock. Setting kinds not listed are ignored, and Process returns
 * true for each item that does not throw.
 */
using System;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Commend.Configuration;
using DorriBex.Device.ZIU.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.ZIULib.Messages.DataV1;

namespace DorriBex.Device.ZIU.Commend.Services
{
	public class SettingsProcessService : SettingsProcessServiceBase<SettingSyncDetail>, ISettingsProcessService
	{
		readonly ICustomAnonymousSerialization _customAnonymousSerialization;
		readonly ISettingsRepository _settingsRepository;
		readonly IMonitoringConfig _monitoringConfig;

		public SettingsProcessService(IServiceProvider serviceProvider, ICustomAnonymousSerialization customAnonymousSerialization, ILogger<SettingsProcessService> logger, ISettingsRepository settingsRepository, IMonitoringConfig monitoringConfig) : base(serviceProvider, logger)
		{
			_customAnonymousSerialization = customAnonymousSerialization;
			_settingsRepository = settingsRepository;
			_monitoringConfig = monitoringConfig;
		}

		protected override bool Process(SettingSyncDetail item)
		{
			// Values are stored as the strings received, except the history minutes, which go
			// through AsInt.
			switch (item.Setting)
			{
				case ZiuSettingEnum.MonitoringTemperatureCron:
					_monitoringConfig.MonitoringTemperatureCron = item.Value;
					break;

				case ZiuSettingEnum.MonitoringSystemCron:
					_monitoringConfig.MonitoringSystemCron = item.Value;
					break;

				case ZiuSettingEnum.CommendConnectionString:
					_settingsRepository.CommendConnectionString = item.Value;
					break;

				case ZiuSettingEnum.CommendImportCron:
					_settingsRepository.CommendImportCron = item.Value;
					break;

				case ZiuSettingEnum.CommendImportHistoryMinutes:
					_settingsRepository.CommendImportHistoryMinutes = AsInt(item.Value);
					break;

				case ZiuSettingEnum.CommendServerTimeZone:
					_settingsRepository.CommendServerTimeZone = item.Value;
					break;

				// The value is itself a serialized SettingSiteMappingsMessage, and it replaces all
				// existing site mappings.
				case ZiuSettingEnum.SiteMappings:
					var settings = _customAnonymousSerialization.DeserializeObject<SettingSiteMappingsMessage>(item.Value);
					SiteMappings_Process(settings);
					break;
			}

			return true;
		}

		void SiteMappings_Process(SettingSiteMappingsMessage settings)
		{
			// Holds SettingsRepository.SiteMappingLock for the whole rebuild, so other code taking
			// the same lock cannot run between the delete and the re-insert.
			lock(SettingsRepository.SiteMappingLock)
            {
				using (var scope = _serviceProvider.CreateScope())
				{
					var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

					var entities = new System.Collections.Generic.List<SiteMappingDO>();

					foreach (var item in settings.Items)
					{
						var entity = new SiteMappingDO();
						entity.SiteGuid = item.SiteGuid;
						entity.CallPrefix = item.CallPrefix;
						// long.Parse throws on non-numeric or out-of-range text, before any
						// existing mapping is deleted.
						entity.CallFrom = long.Parse(item.CallFrom);
						entity.CallTo = long.Parse(item.CallTo);
						entity.TimeZone = item.TimeZone;

						entities.Add(entity);
					}

					// Full replacement: three incoming items leave exactly three rows whatever was
					// stored before, and an empty Items list leaves the table empty.
					dbRepository.SiteMapping_Delete_All();

					foreach (var entity in entities)
					{
						dbRepository.Save(entity);
					}
				}
			}
		}

		/// <summary>
		/// Explicit interface entry point, called by the sync service; it hands the list to the
		/// base, which calls Process for each item.
		/// </summary>
		void ISettingsProcessService.Process(System.Collections.Generic.List<SettingSyncDetail> items)
		{
			base.Process(items);
		}
	}
}
