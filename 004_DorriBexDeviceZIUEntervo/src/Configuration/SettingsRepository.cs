/*
 * Provides the device's runtime settings, most of them stored as named values through
 * IDBSettingsRepository, so every property read or write reaches the settings store under its own
 * constant key. The Entervo settings come in three near-identical groups for events, movements and
 * payments. Each group has an awaiting-hash-sync flag, a fine and a coarse cron expression, and a
 * fine and a coarse history length in minutes; events and movements also carry a block count. The
 * database version is the one value not read from the settings store: it is fetched through
 * IDBRepository in a fresh service scope.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Configuration
{
    public class SettingsRepository: ISettingsRepository
    {
        #region Constructor

        /// <summary>
        /// Both dependencies come from the container; the service provider is kept only so
        /// DBVersion can open its own scope.
        /// </summary>
        public SettingsRepository(
            IServiceProvider serviceProvider,
            IDBSettingsRepository dbSettingsRepository)
        {
            this._serviceProvider = serviceProvider;
            this._dbSettingsRepository = dbSettingsRepository;
        }

        #endregion
        
        #region Private data members

        /// <summary>
        /// Used only by DBVersion to create scopes. The settings repository is held directly
        /// because every other property uses it on each access.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly IDBSettingsRepository _dbSettingsRepository;

        #endregion
        #region Database settings

        /// <summary>
        /// Read-only. Each access creates a new scope, resolves IDBRepository from it, asks it for
        /// the version and disposes the scope when the using block ends, so the repository instance
        /// never outlives one read.
        /// </summary>
        public long DBVersion
        {
            get
            {
                using (var scope = this._serviceProvider.CreateScope())
                {
                    // GetRequiredService throws if IDBRepository is not registered, so a missing
                    // registration surfaces here rather than as null.
                    var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    return (dbRepository).DBVersion_Get();
                }
            }
        }
        #endregion

        #region Global settings
        
        private const string _timeZoneKey = "TimeZone";        
        public string TimeZone
        {
            // An empty string is passed as the default value for every string setting in this
            // class.
            get => this._dbSettingsRepository.Value_Get(_timeZoneKey, "");
            set => this._dbSettingsRepository.Value_Set(_timeZoneKey, value);
        }

        #endregion
        #region Entervo settings

        /// <summary>
        /// Connection string for the Entervo source, stored in the settings store like the other
        /// values and empty until set.
        /// </summary>
        private const string _entervoConnectionStringKey = "EntervoConnectionString";
        public string EntervoConnectionString
        {
            get => this._dbSettingsRepository.Value_Get(_entervoConnectionStringKey, "");
            set => this._dbSettingsRepository.Value_Set(_entervoConnectionStringKey, value);
        }
        /// <summary>
        /// Passes false as the default to Value_Get; the same flag shape repeats below for
        /// movements and payments under their own keys.
        /// </summary>
        private const string _entervoEventAwaitingHashSyncKey = "EntervoEventAwaitingHashSync";
        public bool EntervoEventAwaitingHashSync
        {
            get => this._dbSettingsRepository.Value_Get(_entervoEventAwaitingHashSyncKey, false);
            set => this._dbSettingsRepository.Value_Set(_entervoEventAwaitingHashSyncKey, value);
        }
        /// <summary>
        /// Fine and coarse schedules are two separate cron strings stored under separate keys, each
        /// with an empty default.
        /// </summary>
        private const string _entervoEventFineCronKey = "EntervoEventFineCron";
        public string EntervoEventFineCron
        {
            get => this._dbSettingsRepository.Value_Get(_entervoEventFineCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_entervoEventFineCronKey, value);
        }
        private const string _entervoEventCoarseCronKey = "EntervoEventCoarseCron";
        public string EntervoEventCoarseCron
        {
            get => this._dbSettingsRepository.Value_Get(_entervoEventCoarseCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_entervoEventCoarseCronKey, value);
        }
        /// <summary>
        /// The default history length for the fine pass is 1 minute, against 168 minutes for the
        /// coarse pass below. Each value is read again from the store on every access, so a change
        /// takes effect on the next read.
        /// </summary>
        private const string _entervoEventFineHistoryMinutesKey = "EntervoEventFineHistoryMinutes";
        public int EntervoEventFineHistoryMinutes
        {
            get => this._dbSettingsRepository.Value_Get(_entervoEventFineHistoryMinutesKey, 1);
            set => this._dbSettingsRepository.Value_Set(_entervoEventFineHistoryMinutesKey, value);
        }
        private const string _entervoEventCoarseHistoryMinutesKey = "EntervoEventCoarseHistoryMinutes";
        public int EntervoEventCoarseHistoryMinutes
        {
            get => this._dbSettingsRepository.Value_Get(_entervoEventCoarseHistoryMinutesKey, 168);
            set => this._dbSettingsRepository.Value_Set(_entervoEventCoarseHistoryMinutesKey, value);
        }
        /// <summary>
        /// The default block count is 4000; the setter stores whatever int it is given, with no
        /// range check here.
        /// </summary>
        private const string _entervoEventBlockCountKey = "EntervoEventBlockCount";
        public int EntervoEventBlockCount
        {
            get => this._dbSettingsRepository.Value_Get(_entervoEventBlockCountKey, 4000);
            set => this._dbSettingsRepository.Value_Set(_entervoEventBlockCountKey, value);
        }
        /// <summary>
        /// Movement settings mirror the event group key for key, with the same defaults: false,
        /// empty crons, 1 and 168 minutes, and 4000.
        /// </summary>
        private const string _entervoMovementAwaitingHashSyncKey = "EntervoMovementAwaitingHashSync";
        public bool EntervoMovementAwaitingHashSync
        {
            get => this._dbSettingsRepository.Value_Get(_entervoMovementAwaitingHashSyncKey, false);
            set => this._dbSettingsRepository.Value_Set(_entervoMovementAwaitingHashSyncKey, value);
        }
        private const string _entervoMovementFineCronKey = "EntervoMovementFineCron";
        public string EntervoMovementFineCron
        {
            get => this._dbSettingsRepository.Value_Get(_entervoMovementFineCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_entervoMovementFineCronKey, value);
        }
        private const string _entervoMovementCoarseCronKey = "EntervoMovementCoarseCron";
        public string EntervoMovementCoarseCron
        {
            get => this._dbSettingsRepository.Value_Get(_entervoMovementCoarseCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_entervoMovementCoarseCronKey, value);
        }
        private const string _entervoMovementFineHistoryMinutesKey = "EntervoMovementFineHistoryMinutes";
        public int EntervoMovementFineHistoryMinutes
        {
            get => this._dbSettingsRepository.Value_Get(_entervoMovementFineHistoryMinutesKey, 1);
            set => this._dbSettingsRepository.Value_Set(_entervoMovementFineHistoryMinutesKey, value);
        }
        private const string _entervoMovementCoarseHistoryMinutesKey = "EntervoMovementCoarseHistoryMinutes";
        public int EntervoMovementCoarseHistoryMinutes
        {
            get => this._dbSettingsRepository.Value_Get(_entervoMovementCoarseHistoryMinutesKey, 168);
            set => this._dbSettingsRepository.Value_Set(_entervoMovementCoarseHistoryMinutesKey, value);
        }
        private const string _entervoMovementBlockCountKey = "EntervoMovementBlockCount";
        public int EntervoMovementBlockCount
        {
            get => this._dbSettingsRepository.Value_Get(_entervoMovementBlockCountKey, 4000);
            set => this._dbSettingsRepository.Value_Set(_entervoMovementBlockCountKey, value);
        }
        /// <summary>
        /// Payment settings repeat the flag, cron and history defaults of the other two groups.
        /// </summary>
        private const string _entervoPaymentAwaitingHashSyncKey = "EntervoPaymentAwaitingHashSync";
        public bool EntervoPaymentAwaitingHashSync
        {
            get => this._dbSettingsRepository.Value_Get(_entervoPaymentAwaitingHashSyncKey, false);
            set => this._dbSettingsRepository.Value_Set(_entervoPaymentAwaitingHashSyncKey, value);
        }
        private const string _entervoPaymentFineCronKey = "EntervoPaymentFineCron";
        public string EntervoPaymentFineCron
        {
            get => this._dbSettingsRepository.Value_Get(_entervoPaymentFineCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_entervoPaymentFineCronKey, value);
        }
        private const string _entervoPaymentCoarseCronKey = "EntervoPaymentCoarseCron";
        public string EntervoPaymentCoarseCron
        {
            get => this._dbSettingsRepository.Value_Get(_entervoPaymentCoarseCronKey, "");
            set => this._dbSettingsRepository.Value_Set(_entervoPaymentCoarseCronKey, value);
        }
        private const string _entervoPaymentFineHistoryMinutesKey = "EntervoPaymentFineHistoryMinutes";
        public int EntervoPaymentFineHistoryMinutes
        {
            get => this._dbSettingsRepository.Value_Get(_entervoPaymentFineHistoryMinutesKey, 1);
            set => this._dbSettingsRepository.Value_Set(_entervoPaymentFineHistoryMinutesKey, value);
        }
        private const string _entervoPaymentCoarseHistoryMinutesKey = "EntervoPaymentCoarseHistoryMinutes";
        public int EntervoPaymentCoarseHistoryMinutes
        {
            get => this._dbSettingsRepository.Value_Get(_entervoPaymentCoarseHistoryMinutesKey, 168);
            set => this._dbSettingsRepository.Value_Set(_entervoPaymentCoarseHistoryMinutesKey, value);
        }

        #endregion
    }
}
