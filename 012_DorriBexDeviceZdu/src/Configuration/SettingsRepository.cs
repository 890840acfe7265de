/*
 * Exposes door, beacon and monitoring settings as typed properties over the shared SQLite
 * key/value settings store, with each property tied to one string key constant. Getters read the
 * store on every access and pass a per-key default for missing values. Setters write straight
 * through, and this class keeps no copy of any value. Enum properties are stored as integers. The
 * three monitoring frequency getters apply a lower bound, while their setters store the raw value.
 */
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Configuration
{
    [RegisterSingleton<ISettingsRepository>]
    public class SettingsRepository : ISettingsRepository
    {
        private readonly ISQLiteSettingsRepository _dbSettingsRepository;

        public SettingsRepository(ISQLiteSettingsRepository dbSettingsRepository)
        {
            _dbSettingsRepository = dbSettingsRepository;
        }

        #region OutputDoorDurationMS

        /// <summary>
        /// Each constant is the key passed to Value_Get and Value_Set. Changing a string leaves
        /// values saved under the old key unreachable, so the getter falls back to its default.
        /// </summary>
        private const string _outputDoorDurationMSKey = "OutputDoorDurationMS";
        private const string _monitoringTemperatureFrequencyMSKey = "MonitoringTemperatureFrequencyMS";
        private const string _monitoringColumnFrequencyMSKey = "MonitoringColumnFrequencyMS";
        private const string _monitoringColumnTimeoutSecKey = "MonitoringColumnTimeoutSec";
        private const string _monitoringSystemFrequencyMSKey = "MonitoringSystemFrequencyMS";
        private const string _doorAccessTypeKey = "DoorAccessType";
        private const string _doorPresenceTypeKey = "DoorPresenceType";
        private const string _outputDoorPortKey = "OutputDoorPort";
        private const string _autoDisconnectTimeOutMSKey = "AutoDisconnectTimeOutMS";
        private const string _beaconPowerKey = "BeaconPower";
        private const string _iotMovementSyncMSKey = "IotMovementSyncMS";
        public int IotMovementSyncMS
        {
            get
            {
                // A missing key reads as 0.
                return _dbSettingsRepository.Value_Get(_iotMovementSyncMSKey, 0);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_iotMovementSyncMSKey, value);
            }
        }

        public int OutputDoorDurationMS
        {
            get
            {
                return _dbSettingsRepository.Value_Get(_outputDoorDurationMSKey, 0);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_outputDoorDurationMSKey, value);
            }
        }
        #endregion
        #region OutputDoorPort
        public int OutputDoorPort
        {
            get
            {
                return _dbSettingsRepository.Value_Get(_outputDoorPortKey, 0);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_outputDoorPortKey, value);
            }
        }
        #endregion

        /// <summary>
        /// 0=Timeout not enabled
        /// </summary>
        public int AutoDisconnectTimeOutMS
        {
            get
            {
                return _dbSettingsRepository.Value_Get(_autoDisconnectTimeOutMSKey, 0);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_autoDisconnectTimeOutMSKey, value);
            }
        }

        /// <summary>
        /// 0= 0%, 100=100%.
        /// </summary>
        public int BeaconPower
        {
            get
            {
                // A missing key reads as 100.
                return _dbSettingsRepository.Value_Get(_beaconPowerKey, 100);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_beaconPowerKey, value);
            }
        }

        public ZduDoorAccessTypeEnum DoorAccessType
        {
            get
            {
                // The stored int is narrowed to a byte before the enum cast, so only the low eight
                // bits survive; for example, 258 reads back as 2. A missing key reads as enum
                // value 0.
                return (ZduDoorAccessTypeEnum)(byte)_dbSettingsRepository.Value_Get(_doorAccessTypeKey, 0);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_doorAccessTypeKey, (int)value);
            }
        }

        public ZduDoorPresenceTypeEnum DoorPresenceType
        {
            get
            {
                // Uses the same byte narrowing as DoorAccessType, and a missing key also reads as
                // enum value 0.
                return (ZduDoorPresenceTypeEnum)(byte)_dbSettingsRepository.Value_Get(_doorPresenceTypeKey, 0);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_doorPresenceTypeKey, (int)value);
            }
        }

        public int MonitoringTemperatureFrequencyMS
        {
            get
            {
                // The default is 15000 ms. Reading 0 means disabled and is returned as is. Any
                // other value up to 10000, negatives included, is raised to 10000, so a stored
                // 5000 reads as 10000 and a stored 20000 reads as 20000. The setter does not
                // clamp, so the raw number stays in the store.
                int value = _dbSettingsRepository.Value_Get(_monitoringTemperatureFrequencyMSKey, 15 * 1000);
                if (value == 0) //0 for disabled
                {
                    return 0;
                }
                if (value <= 10_000)
                {
                    return 10_000;
                }
                else
                {
                    return value;
                }
            }
            set
            {
                _dbSettingsRepository.Value_Set(_monitoringTemperatureFrequencyMSKey, value);
            }
        }

        public int MonitoringColumnFrequencyMS
        {
            get
            {
                // Follows the same rule as the temperature frequency: unset gives 15000, 0 stays 0
                // (disabled), and anything else up to 10000 is raised to 10000.
                int value = _dbSettingsRepository.Value_Get(_monitoringColumnFrequencyMSKey, 15 * 1000);
                if (value == 0) //0 for disabled
                {
                    return 0;
                }
                if (value <= 10_000)
                {
                    return 10_000;
                }
                else
                {
                    return value;
                }
            }
            set
            {
                _dbSettingsRepository.Value_Set(_monitoringColumnFrequencyMSKey, value);
            }
        }

        public int MonitoringSystemFrequencyMS
        {
            get
            {
                // Unset gives 900000 ms (15 minutes) and 0 stays 0 (disabled). Any other value up
                // to 60000, negatives included, becomes 60000, so a stored 30000 reads as 60000.
                int value = _dbSettingsRepository.Value_Get(_monitoringSystemFrequencyMSKey, 900 * 1000);
                if (value == 0) //0 for disabled
                {
                    return 0;
                }
                if (value <= 60_000)
                {
                    return 60_000;
                }
                else
                {
                    return value;
                }
            }
            set
            {
                _dbSettingsRepository.Value_Set(_monitoringSystemFrequencyMSKey, value);
            }
        }

        public int MonitoringColumnTimeoutSec
        {
            get
            {
                // A missing key reads as 3 seconds.
                return _dbSettingsRepository.Value_Get(_monitoringColumnTimeoutSecKey,3);
            }
            set
            {
                _dbSettingsRepository.Value_Set(_monitoringColumnTimeoutSecKey, value);
            }
        }
    }
}
