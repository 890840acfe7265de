/*
 * Stores this device's data in one SQLite database file: settings, sync levels, cron jobs, ZIU
 * events, monitoring snapshots and site mappings. Each method that reaches the connection, apart
 * from Dispose, does so inside a lock on a static object, so calls from every instance in the
 * process run one at a time even though each instance opens its own connection. The upsert methods
 * share one pattern: look the row up by name or key, create a data object if none exists, set its
 * fields, then insert or update according to IsNew. Cron jobs leave and enter as CronJobModel
 * copies, never as the stored rows.
 */
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.DeviceLib;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.ZIU.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.DAL
{

    /// <summary>
    /// Threadsafe implimentation of the repository Interface
    /// </summary>
    public class DBRepository : IDBRepository
    {
        /// <summary>
        /// Connection to the file named by IAppSettings.DBFile, opened once per instance in the
        /// constructor and closed in Dispose.
        /// </summary>
        private readonly SQLiteConnection _db;
        /// <summary>
        /// Static, so the lock is shared by all repository instances, not held per connection.
        /// </summary>
        private static readonly object _dbLock = new Object();
        /// <summary>
        /// Static count of constructed minus disposed instances across the whole process.
        /// </summary>
        private static int _refCount = 0;

        /// <summary>
        /// Opens a new connection for each instance; the shared lock, not the connection, keeps
        /// calls from running at the same time.
        /// </summary>
        public DBRepository(IAppSettings appSettings)
        {
            _db = new SQLiteConnection(appSettings.DBFile);
            _refCount++;
        }

        /// <summary>
        /// Decrements the shared count and closes this instance's own connection.
        /// </summary>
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
        /// IsNew, from DBBase, chooses between inserting a new row and updating the existing row
        /// with the same identity.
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

        /// <summary>
        /// Upsert keyed on ObjectName; the level is kept as text, so SyncLevel_GetLongFor has to
        /// parse it back.
        /// </summary>
        public bool SyncLevel_Update(string objectName, string level)
        {
            lock (_dbLock)
            {
                // If several rows share a name, only the first one the query returns is read or
                // changed.
                var item = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName);
                if (item == null)
                {
                    item = new SyncLevelDO();
                    item.ObjectName = objectName;
                }
                item.Level = level;
                if (item.IsNew)
                {
                    _db.Insert(item);
                }
                else
                {
                    _db.Update(item);
                }
                // Returns true on every path that completes; a failing insert or update surfaces
                // as an exception instead of false.
                return true;
            }
        }


        /// <summary>
        /// A missing row and an unparseable Level both give 0; for example, a Level of "42" gives
        /// 42 and "abc" gives 0.
        /// </summary>
        public ulong SyncLevel_GetLongFor(string objectName)
        {
            lock (_dbLock)
            {
                var item = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName);
                if (item == null)
                {
                    return 0;
                }
                // LevelLong is signed, so a stored negative such as "-1" wraps to
                // 18446744073709551615 under the default unchecked conversion.
                return (ulong)item.LevelLong;
            }
        }

        /// <summary>
        /// Returns null when no row has that name.
        /// </summary>
        public SyncLevelDO SyncLevel_GetFor(string objectName)
        {
            lock (_dbLock)
            {
                return _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName);
            }
        }

        /// <summary>
        /// Same upsert pattern as SyncLevel_Update, keyed on Name.
        /// </summary>
        public bool Setting_Set(string name, string value)
        {
            lock (_dbLock)
            {
                var item = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
                if (item == null)
                {
                    item = new SettingDO();
                    item.Name = name;
                }
                item.Value = value;
                if (item.IsNew)
                {
                    _db.Insert(item);
                }
                else
                {
                    _db.Update(item);
                }
                return true;
            }
        }

        /// <summary>
        /// Returns null for an unknown name; the overload below substitutes a default instead.
        /// </summary>
        public ISettingDO Setting_Get(string name)
        {
            lock (_dbLock)
            {
                return _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
            }
        }

        /// <summary>
        /// A stored null Value is returned as null, not as defaultValue, because only a missing row
        /// falls back.
        /// </summary>
        public string Setting_Get(string name, string defaultValue)
        {
            lock (_dbLock)
            {
                var item = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
                if (item == null)
                {
                    return defaultValue;
                }
                return item.Value;
            }
        }


        /// <summary>
        /// Reads the highest version number stored in the version table.
        /// </summary>
        public int DBVersion_Get()
        {
            if (_db == null)
            {
                throw new Exception($"db must be initialised before calling {nameof(DBVersion_Get)}");
            }
            lock (_dbLock)
            {
                // The table name comes from the data object's constant; the column is DBVersionDO.Number's.
                var cmd = new SQLiteCommand(_db) { CommandText = $"SELECT MAX(DBV_Number) FROM [{DBVersionDO.TableName}]" };
                // The scalar comes back as long and is narrowed to int.
                return (int)cmd.ExecuteScalar<long>();
            }
        }


        /// <summary>
        /// The monitoring tables are read as single rows: the first row found, or null if the table
        /// is empty.
        /// </summary>
        public ZIUMonitoringSysDO ZIUMonitoringSys_Get()
        {
            lock (_dbLock)
            {
                return _db.Table<ZIUMonitoringSysDO>().FirstOrDefault();
            }
        }

        public ZIUMonitoringTempDO ZIUMonitoringTemp_Get()
        {
            lock (_dbLock)
            {
                return _db.Table<ZIUMonitoringTempDO>().FirstOrDefault();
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

        /// <summary>
        /// Returns every stored event ordered oldest first by Instant.
        /// </summary>
        public List<ZIUEventDO> ZIUEvents_Get()
        {
            lock (_dbLock)
            {
                return _db.Table<ZIUEventDO>()
                    .OrderBy(x => x.Instant)
                    .ToList();
            }
        }

        public void ZIUEvent_Delete(ZIUEventDO item)
        {
            lock (_dbLock)
            {
                _db.Delete(item);
            }
        }
 
        /// <summary>
        /// Upsert keyed on cronJob.Key that copies all schedule and topic fields from the model.
        /// </summary>
        public void CronJob_Update(CronJobModel cronJob)
        {
            lock (_dbLock)
            {
                // The lookup goes through the stored rows because the model carries no row
                // identity.
                var item = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == cronJob.Key);
                if (item == null)
                {
                    item = new CronJobDO();
                    item.Key = cronJob.Key;
                }
                item.Schedule = cronJob.Schedule;
                item.NextRunTimeUTC = cronJob.NextRunTimeUTC;
                item.PreviousRunTimeUTC = cronJob.PreviousRunTimeUTC;
                item.CronTopicName = cronJob.CronTopicName;
                item.CronTopicData = cronJob.CronTopicData;
                // Save(DBBase) takes _dbLock again; C# locks are re-entrant on the same thread, so
                // this nested call does not block.
                this.Save(item);
            }
        }

        /// <summary>
        /// Selects jobs whose next run is at or before currentInstant; for example, a job due at
        /// 10:00 is returned for a call made at 10:00 or later.
        /// </summary>
        public List<CronJobModel> CronJob_Get_ToRun(Instant currentInstant)
        {
            lock (_dbLock)
            {
                var data = new List<CronJobModel>();
                // The query is turned into a list before the loop, so every matching row is read
                // before any model is built.
                foreach(var item in _db.Table<CronJobDO>().Where(x => x.NextRunTimeUTC <= currentInstant).ToList())
                {
                    var model = new CronJobModel();
                    model.Key = item.Key;
                    model.NextRunTimeUTC = item.NextRunTimeUTC;
                    model.PreviousRunTimeUTC = item.PreviousRunTimeUTC;
                    model.Schedule = item.Schedule;
                    model.CronTopicData = item.CronTopicData;
                    model.CronTopicName = item.CronTopicName;
                    data.Add(model);
                }
                return data;
            }
        }

        /// <summary>
        /// Same row-to-model copy as CronJob_Get_ToRun, without the time filter.
        /// </summary>
        public List<CronJobModel> CronJob_Get_All()
        {
            lock (_dbLock)
            {
                var result = new List<CronJobModel>();
                foreach(var item in _db.Table<CronJobDO>().ToList())
                {
                    var model = new CronJobModel();
                    model.Key = item.Key;
                    model.NextRunTimeUTC = item.NextRunTimeUTC;
                    model.PreviousRunTimeUTC = item.PreviousRunTimeUTC;
                    model.Schedule = item.Schedule;
                    model.CronTopicData = item.CronTopicData;
                    model.CronTopicName = item.CronTopicName;
                    result.Add(model);
                }
                return result;
            }
        }

        /// <summary>
        /// Deleting an unknown key does nothing.
        /// </summary>
        public void CronJob_Delete(string key)
        {
            lock (_dbLock)
            {
                var item = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == key);
                if (item != null)
                {
                    _db.Delete(item);
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown key, otherwise a detached copy; changes to it are stored
        /// only through CronJob_Update.
        /// </summary>
        public CronJobModel CronJob_Get(string key)
        {
            lock (_dbLock)
            {
                var item = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == key);
                if (item == null)
                {
                    return null;
                }
                else
                {
                    return new CronJobModel()
                    {
                        Key = item.Key,
                        NextRunTimeUTC = item.NextRunTimeUTC,
                        PreviousRunTimeUTC = item.PreviousRunTimeUTC,
                        Schedule = item.Schedule,
                        CronTopicData = item.CronTopicData,
                        CronTopicName = item.CronTopicName
                    };
                }
            }
        }

        /// <summary>
        /// A generic save. Checks and calls the concrete model save methods
        /// </summary>
        public void Save(IEventDO eventDO)
        {
            // Any other IEventDO implementation is ignored without error.
            if (eventDO is ZIUEventDO DO)
            {
                // The cast makes the call bind to Save(DBBase), which holds the lock and does the
                // insert or update.
                this.Save((DBBase)DO);
            }
        }

        /// <summary>
        /// A generic save. Checks and calls the concrete model save methods
        /// </summary>
        public void Save(IMonitoringTempDO monitoringDO)
        {
            if (monitoringDO is ZIUMonitoringTempDO DO)
            {
                this.Save((DBBase)DO);
            }
        }

        /// <summary>
        /// A generic save. Checks and calls the concrete model save methods
        /// </summary>
        public void Save(IMonitoringSystemDO monitoringDO)
        {
            if (monitoringDO is ZIUMonitoringSysDO DO)
            {
                this.Save((DBBase)DO);
            }
        }

        /// <summary>
        /// Returns the stored row or a new object that is not yet stored; the caller must pass it
        /// to Save to keep it.
        /// </summary>
        public IMonitoringTempDO MonitoringTemp_GetOrNew()
        {
            lock (_dbLock)
            {
                return _db.Table<ZIUMonitoringTempDO>().FirstOrDefault() ?? new ZIUMonitoringTempDO();
            }
        }

        public IMonitoringSystemDO MonitoringSystem_GetOrNew()
        {
            lock (_dbLock)
            {
                return _db.Table<ZIUMonitoringSysDO>().FirstOrDefault() ?? new ZIUMonitoringSysDO();
            }
        }

        /// <summary>
        /// Removes every site mapping row with one SQL statement, using the table name constant
        /// from SiteMappingDO.
        /// </summary>
        public void SiteMapping_Delete_All()
        {
            lock (_dbLock)
            {
                _db.Execute($"DELETE FROM {SiteMappingDO.TableName}");
            }
        }

        /// <summary>
        /// Returns all site mapping rows in the order the query yields them.
        /// </summary>
        public List<SiteMappingDO> SiteMapping_Get_All()
        {
            lock (_dbLock)
            {
                var items = _db.Table<SiteMappingDO>().ToList();
                return items.ToList();
            }
        }

        /// <summary>
        /// Builds text lines for diagnostics, for example "DBRepository.CronJobDO.Count = 3", then
        /// one line per sync level.
        /// </summary>
        public List<string> Dump()
        {
            lock (_dbLock)
            {
                var result = new List<string>();
                result.Add($"{nameof(DBRepository)}.{nameof(CronJobDO)}.Count = {_db.Table<CronJobDO>().Count()}");
                result.Add($"{nameof(DBRepository)}.{nameof(SiteMappingDO)}.Count = {_db.Table<SiteMappingDO>().Count()}");
                result.Add($"{nameof(DBRepository)}.{nameof(ZIUEventDO)}.Count = {_db.Table<ZIUEventDO>().Count()}");
                result.Add($"{nameof(DBRepository)}.{nameof(ZIUMonitoringSysDO)}.Count = {_db.Table<ZIUMonitoringSysDO>().Count()}");
                result.Add($"{nameof(DBRepository)}.{nameof(ZIUMonitoringTempDO)}.Count = {_db.Table<ZIUMonitoringTempDO>().Count()}");
                // Sync levels are listed sorted by name and shown via LevelLong, so unparseable
                // levels print as 0.
                var temp = _db.Table<SyncLevelDO>().ToList();
                foreach(var item in temp.OrderBy(x => x.ObjectName))
                {
                    result.Add($"{nameof(DBRepository)}.{nameof(SyncLevelDO)}.{item.ObjectName} = {item.LevelLong}");
                }
                return result;
            }
        }


    }
}
