/*
 * Typed properties over key-value settings held by IDBSettingsRepository: server time zone, import
 * cron, connection string, import history window and a hash-sync flag. Each one reads or writes
 * the store on every access and has its own default. DBVersion instead resolves IDBRepository from
 * a new DI scope on each read. SiteMappingLock is one lock object for the whole process, reachable
 * through the static field.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.CommonLib;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Configuration
{
    public class SettingsRepository : ISettingsRepository
    {
        private readonly IServiceProvider _serviceProvider;
        public static readonly object SiteMappingLock = new object();

        private readonly IDBSettingsRepository _dbSettingsRepository;

        public SettingsRepository(
            IServiceProvider serviceProvider,
            IDBSettingsRepository dbSettingsRepository
        )
        {
            _serviceProvider = serviceProvider;
            _dbSettingsRepository = dbSettingsRepository;
        }

        #region Database management

        public long DBVersion
        {
            get
            {
                // A new scope per read lets a scoped IDBRepository be used from here; the scope
                // and the repository it created are disposed as soon as the value is returned.
                using (var scope = _serviceProvider.CreateScope())
                {
                    var DBRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    return DBRepository.DBVersion_Get();
                }
            }
        }

        readonly string _commendServerTimeZone = "CommendServerTimeZone";
        public string CommendServerTimeZone
        {
            // Empty string when the key is unset, as for the cron and connection string settings.
            get => _dbSettingsRepository.Value_Get<string>(_commendServerTimeZone, "");
            set => _dbSettingsRepository.Value_Set(_commendServerTimeZone, value);
        }

        readonly string _commendImportCronKey = "CommendImportCron";
        public string CommendImportCron
        {
            get => _dbSettingsRepository.Value_Get<string>(_commendImportCronKey, "");
            set => _dbSettingsRepository.Value_Set(_commendImportCronKey, value);
        }

        readonly string _commendConnectionStringKey = "CommendConnectionString";
        public string CommendConnectionString
        {
            get => _dbSettingsRepository.Value_Get<string>(_commendConnectionStringKey, "");
            set => _dbSettingsRepository.Value_Set(_commendConnectionStringKey, value);
        }

        readonly string _commendImportHistoryMinutes = "CommendImportHistoryMinutes";
        public int CommendImportHistoryMinutes
        {
            // Defaults to 1440 minutes, which is 24 hours of history, when unset.
            get => _dbSettingsRepository.Value_Get<int>(_commendImportHistoryMinutes, 1440);
            set => _dbSettingsRepository.Value_Set(_commendImportHistoryMinutes, value);
        }

        readonly string _commendIntercomStatisticAwaitingHashSync = "CommendIntercomStatisticAwaitingHashSync";
        public bool CommendIntercomStatisticAwaitingHashSync
        {
            // Defaults to true when the key is missing, so a fresh store starts with the flag set.
            get => _dbSettingsRepository.Value_Get<bool>(_commendIntercomStatisticAwaitingHashSync, true);
            set => _dbSettingsRepository.Value_Set(_commendIntercomStatisticAwaitingHashSync, value);
        }

        #endregion
    }
}
