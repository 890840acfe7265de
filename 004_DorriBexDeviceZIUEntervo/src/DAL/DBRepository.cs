/*
 * Wraps one SQLite connection per instance and exposes typed read, write and delete operations
 * over the ZIU Entervo tables. Each data access runs inside a static lock, so calls from all
 * instances are serialised against each other. Writes go through Save, which picks Insert or
 * Update from the item's IsNew flag. The upsert helpers first look a row up by its natural key,
 * such as ObjectName, Name or Key, and only then decide between Insert and Update. Stored cron
 * rows are copied into CronJobModel objects before being returned. The Entervo list tables offer
 * capped reads, counts and per-item deletes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Entervo.DAL.DO;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.DAL
{
    public class DBRepository : IDBRepository
    {
        /// <summary>
        /// Static, so it is shared by every DBRepository instance: although each instance opens its
        /// own connection, only one thread at a time reaches the database through this class.
        /// Monitor locks are re-entrant, which lets CronJob_Update call Save while already holding
        /// this lock.
        /// </summary>
        static readonly object _dbLock = new();
        static int _refCount = 0;

        readonly SQLiteConnection _db = null;

        /// <summary>
        /// Each instance opens its own connection to the file named by appSettings.DBFile; the
        /// shared _dbLock, not the connection, is what serialises access.
        /// </summary>
        public DBRepository(IAppSettings appSettings)
        {
            _db = new SQLiteConnection(appSettings.DBFile);
            _refCount++;
        }


        public void Dispose()
        {
            _refCount--;
            if (_refCount < 0)
            {
                _db.Close();
            }
            _db.Close();
        }
        /// <summary>
        /// Chooses Insert or Update from IsNew; the typed Save overloads and CronJob_Update all
        /// funnel through here.
        /// </summary>
        public void Save(DBBase item)
        {
            lock (_dbLock)
            {
                if (item.IsNew)
                {
                    _db.Insert(item);
                }
                else
                {
                    _db.Update(item);
                }
            }
        }

        #region "SyncLevelDO"

        /// <summary>
        /// Upsert keyed on ObjectName: an existing row is updated in place, otherwise a new row
        /// with that name is created. Returns true whenever it completes; any exception from Insert
        /// or Update propagates rather than becoming false.
        /// </summary>
        public bool SyncLevel_Update(string objectName, string level)
        {
            lock (_dbLock)
            {
                var setting = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName);
                if (setting == null)
                {
                    setting = new SyncLevelDO() { ObjectName = objectName };
                }
                setting.Level = level;
                if (setting.IsNew)
                {
                    _db.Insert(setting);
                }
                else
                {
                    _db.Update(setting);
                }
                return true;
            }
        }

        /// <summary>
        /// Yields 0 when no row exists for objectName, so a missing entry and a stored level of 0
        /// look the same to callers.
        /// </summary>
        public ulong SyncLevel_GetLongFor(string objectName)
        {
            lock (_dbLock)
            {
                var ret = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName);
                if (ret == null)
                {
                    return 0;
                }
                return ret.LevelLong;
            }
        }

        /// <summary>
        /// Returns null when no row matches.
        /// </summary>
        public SyncLevelDO SyncLevel_GetFor(string objectName)
        {
            lock (_dbLock)
            {
                var ret = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName);
                return ret;
            }
        }

        #endregion

        #region "SettingDO"

        /// <summary>
        /// Same upsert pattern as SyncLevel_Update, keyed on Name instead of ObjectName.
        /// </summary>
        public bool Setting_Set(string name, string value)
        {
            lock (_dbLock)
            {
                var setting = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
                if (setting == null)
                {
                    setting = new SettingDO() { Name = name };
                }
                setting.Value = value;
                if (setting.IsNew)
                {
                    _db.Insert(setting);
                }
                else
                {
                    _db.Update(setting);
                }
                return true;
            }
        }
        public ISettingDO Setting_Get(string name)
        {
            lock (_dbLock)
            {
                var setting = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
                return setting;
            }
        }
        /// <summary>
        /// defaultValue applies only when the row is missing; a stored row whose Value is null
        /// returns null.
        /// </summary>
        public string Setting_Get(string name, string defaultValue)
        {
            lock (_dbLock)
            {
                var setting = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
                var ret = (setting == null) ? defaultValue : setting.Value;
                return ret;
            }
        }

        #endregion

        #region "DBVersionDO"

        /// <summary>
        /// Reads the highest DBV_Number in the DBVersion table, the columns DBVersionDO maps, and
        /// narrows the Int64 result to int. Example: rows numbered 1, 2 and 5 give 5.
        /// </summary>
        public int DBVersion_Get()
        {
            if (_db == null)
            {
                throw new Exception("db must be initialised before calling DBVersion_Get");
            }
            lock (_dbLock)
            {
                var cmd = new SQLiteCommand(_db) { CommandText = "SELECT MAX(DBV_Number) FROM [DBVersion]" };
                var dbVersion = (int)cmd.ExecuteScalar<Int64>();
                return dbVersion;
            }
        }

        #endregion

        #region "ZIUMonitoringSysDO"

        /// <summary>
        /// Returns the first row, or null on an empty table; the monitoring tables are read as
        /// single-row records.
        /// </summary>
        public ZIUMonitoringSysDO ZIUMonitoringSys_Get()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<ZIUMonitoringSysDO>().FirstOrDefault();
                return ret;
            }
        }

        #endregion

        #region "ZIUMonitoringTempDO"

        public ZIUMonitoringTempDO ZIUMonitoringTemp_Get()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<ZIUMonitoringTempDO>().FirstOrDefault();
                return ret;
            }
        }

        public void ZIUMonitoringTemp_Delete(ZIUMonitoringTempDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }
        public void ZIUMonitoringSys_Delete(ZIUMonitoringSysDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }
        #endregion

        #region "ZIUEventDO"

        /// <summary>
        /// Loads the whole table, oldest first by ascending Instant.
        /// </summary>
        public List<ZIUEventDO> ZIUEvents_Get()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<ZIUEventDO>().OrderBy(x => x.Instant).ToList();
                return ret;
            }
        }
        public void ZIUEvent_Delete(ZIUEventDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }

        #endregion

        #region "CronJobDO"

        /// <summary>
        /// Upsert keyed on Key: an existing job keeps its Key and row id and has its schedule, run
        /// times and topic fields overwritten, otherwise a new row is created. Save runs while this
        /// method still holds the lock.
        /// </summary>
        public void CronJob_Update(CronJobModel cronJob)
        {
            lock (_dbLock)
            {
                var job = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == cronJob.Key);
                if (job == null)
                {
                    job = new CronJobDO();
                    job.Key = cronJob.Key;
                }

                job.Schedule = cronJob.Schedule;
                job.NextRunTimeUTC = cronJob.NextRunTimeUTC;
                job.PreviousRunTimeUTC = cronJob.PreviousRunTimeUTC;
                job.CronTopicName = cronJob.CronTopicName;
                job.CronTopicData = cronJob.CronTopicData;

                Save(job);
            }
        }

        public List<CronJobModel> CronJob_Get_ToRun(NodaTime.Instant currentInstant)
        {
            lock (_dbLock)
            {
                var ret = new List<CronJobModel>();
                // Inclusive comparison, so a job whose NextRunTimeUTC equals currentInstant counts
                // as due. Example: with currentInstant at 10:00, jobs due at 09:59 and 10:00 are
                // returned and one due at 10:01 is not.
                var datas = _db.Table<CronJobDO>().Where(x => x.NextRunTimeUTC <= currentInstant).ToList();
                foreach (var data in datas)
                {
                    // Copies the six job fields into a fresh model; CronJobId is not carried over,
                    // so callers identify jobs by Key.
                    ret.Add(new()
                    {
                        Key = data.Key,
                        NextRunTimeUTC = data.NextRunTimeUTC,
                        PreviousRunTimeUTC = data.PreviousRunTimeUTC,
                        Schedule = data.Schedule,
                        CronTopicData = data.CronTopicData,
                        CronTopicName = data.CronTopicName,
                    });
                }
                return ret;
            }
        }

        public List<CronJobModel> CronJob_Get_All()
        {
            lock (_dbLock)
            {
                var ret = new List<CronJobModel>();
                var datas = _db.Table<CronJobDO>().ToList();
                foreach (var data in datas)
                {
                    ret.Add(new()
                    {
                        Key = data.Key,
                        NextRunTimeUTC = data.NextRunTimeUTC,
                        PreviousRunTimeUTC = data.PreviousRunTimeUTC,
                        Schedule = data.Schedule,
                        CronTopicData = data.CronTopicData,
                        CronTopicName = data.CronTopicName,
                    });
                }
                return ret;
            }
        }

        /// <summary>
        /// Does nothing when no job has the key.
        /// </summary>
        public void CronJob_Delete(string key)
        {
            lock (_dbLock)
            {
                var job = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == key);
                if (job != null)
                {
                    _db.Delete(job);
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown key, otherwise a model built the same way as in
        /// CronJob_Get_All.
        /// </summary>
        public CronJobModel CronJob_Get(string key)
        {
            lock (_dbLock)
            {
                var data = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == key);
                if (data == null)
                {
                    return null;
                }
                return new()
                {
                    Key = data.Key,
                    NextRunTimeUTC = data.NextRunTimeUTC,
                    PreviousRunTimeUTC = data.PreviousRunTimeUTC,
                    Schedule = data.Schedule,
                    CronTopicData = data.CronTopicData,
                    CronTopicName = data.CronTopicName,
                };
            }
        }
        #endregion

        #region

        /// <summary>
        /// Only ZIUEventDO instances are stored; any other IEventDO implementation is ignored
        /// without error. The cast routes the call to Save(DBBase) rather than back into an
        /// interface overload.
        /// </summary>
        public void Save(IEventDO eventDO)
        {
            if (eventDO is ZIUEventDO item)
            {
                Save((DBBase)item);
            }
        }
        public void Save(IMonitoringTempDO monitoringDO)
        {
            if (monitoringDO is ZIUMonitoringTempDO item)
            {
                Save((DBBase)item);
            }
        }
        public void Save(IMonitoringSystemDO monitoringDO)
        {
            if (monitoringDO is ZIUMonitoringSysDO item)
            {
                Save((DBBase)item);
            }
        }

        /// <summary>
        /// Returns the stored row or, on an empty table, a new unsaved instance; nothing is written
        /// until the caller passes it to Save.
        /// </summary>
        public IMonitoringTempDO MonitoringTemp_GetOrNew()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<ZIUMonitoringTempDO>().FirstOrDefault();
                if (ret == null)
                {
                    ret = new ZIUMonitoringTempDO();
                }
                return ret;
            }
        }
        public IMonitoringSystemDO MonitoringSystem_GetOrNew()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<ZIUMonitoringSysDO>().FirstOrDefault();
                if (ret == null)
                {
                    ret = new ZIUMonitoringSysDO();
                }
                return ret;
            }
        }

        #endregion

        #region "FacilityDO"

        /// <summary>
        /// Takes the first maxCount rows with no ordering, so which rows come back is decided by
        /// SQLite. Together with the Count and Delete methods, this allows a caller to work through
        /// the table in batches.
        /// </summary>
        public List<EntervoFacilityDO> EntervoFacilities_Get(int maxCount)
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoFacilityDO>().Take(maxCount).ToList();
                return ret;
            }
        }

        /// <summary>
        /// The int count is widened to long.
        /// </summary>
        public long EntervoFacilities_Count()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoFacilityDO>().Count();
                return ret;
            }
        }

        public void EntervoFacility_Delete(EntervoFacilityDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }
        #endregion

        #region "DeviceDO"
        /// <summary>
        /// Same capped, unordered read as EntervoFacilities_Get.
        /// </summary>
        public List<EntervoDeviceDO> EntervoDevices_Get(int maxCount)
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoDeviceDO>().Take(maxCount).ToList();
                return ret;
            }
        }

        public long EntervoDevices_Count()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoDeviceDO>().Count();
                return ret;
            }
        }

        public void EntervoDevice_Delete(EntervoDeviceDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }
        #endregion

        #region "TariffDO"
        /// <summary>
        /// Same capped, unordered read as EntervoFacilities_Get.
        /// </summary>
        public List<EntervoTariffDO> EntervoTariffs_Get(int maxCount)
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoTariffDO>().Take(maxCount).ToList();
                return ret;
            }
        }

        public long EntervoTariffs_Count()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoTariffDO>().Count();
                return ret;
            }
        }

        public void EntervoTariff_Delete(EntervoTariffDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }
        #endregion

        #region "EventTypeDO"
        /// <summary>
        /// Same capped, unordered read as EntervoFacilities_Get.
        /// </summary>
        public List<EntervoEventTypeDO> EntervoEventTypes_Get(int maxCount)
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoEventTypeDO>().Take(maxCount).ToList();
                return ret;
            }
        }

        public long EntervoEventTypes_Count()
        {
            lock (_dbLock)
            {
                var ret = _db.Table<EntervoEventTypeDO>().Count();
                return ret;
            }
        }

        public void EntervoEventType_Delete(EntervoEventTypeDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }

        /// <summary>
        /// Builds diagnostic text: one row count for each of eight tables, then one line per sync
        /// level sorted by ObjectName, for example "DBRepository.CronJobDO.Count = 3". The sync
        /// levels are loaded with ToList before OrderBy, so the sorting happens in memory.
        /// </summary>
        public List<string> Dump()
        {
            lock (_dbLock)
            {
                var strings = new List<string>();
                strings.Add($"{nameof(DBRepository)}.{nameof(CronJobDO)}.Count = {_db.Table<CronJobDO>().Count()}");
                strings.Add($"{nameof(DBRepository)}.{nameof(EntervoDeviceDO)}.Count = {_db.Table<EntervoDeviceDO>().Count()}");
                strings.Add($"{nameof(DBRepository)}.{nameof(EntervoEventTypeDO)}.Count = {_db.Table<EntervoEventTypeDO>().Count()}");
                strings.Add($"{nameof(DBRepository)}.{nameof(EntervoFacilityDO)}.Count = {_db.Table<EntervoFacilityDO>().Count()}");
                strings.Add($"{nameof(DBRepository)}.{nameof(EntervoTariffDO)}.Count = {_db.Table<EntervoTariffDO>().Count()}");
                strings.Add($"{nameof(DBRepository)}.{nameof(ZIUEventDO)}.Count = {_db.Table<ZIUEventDO>().Count()}");
                strings.Add($"{nameof(DBRepository)}.{nameof(ZIUMonitoringSysDO)}.Count = {_db.Table<ZIUMonitoringSysDO>().Count()}");
                strings.Add($"{nameof(DBRepository)}.{nameof(ZIUMonitoringTempDO)}.Count = {_db.Table<ZIUMonitoringTempDO>().Count()}");
                var syncLevel = _db.Table<SyncLevelDO>().ToList().OrderBy(x => x.ObjectName).ToList();
                syncLevel.ForEach(x =>
                {
                    strings.Add($"{nameof(DBRepository)}.{nameof(SyncLevelDO)}.{x.ObjectName} = {x.LevelLong}");
                });
                return strings;
            }
        }
        #endregion
    }
}
