/*
 * Stores the Zdu device's data in one SQLite file: cron jobs, settings, sync levels, user access
 * lists, movements, presence settings, user states, temporary access grants, events and monitoring
 * rows. One class serves six repository interfaces. Each instance opens its own connection, but
 * every read and write runs inside one static lock, so calls from all instances happen one at a
 * time. Cron jobs are copied into CronJobModel objects on read and written back through
 * CronJob_Update, which inserts or updates by key. Other tables hand their data objects to callers
 * and take them back through Add, Save or Delete methods, which choose insert or update from
 * IsNew.
 */
using Microsoft.Extensions.Logging;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.DAL;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.SQLiteLib;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.Device.Zdu.DAL.DO;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.DAL;

/// <summary>
/// Transient registration under each interface means every resolution builds a new DBRepository,
/// and with it a new SQLiteConnection. Only the static lock below is shared between them.
/// </summary>
[RegisterTransient<IDBRepository>]
[RegisterTransient<IDBRepositoryBase>]
[RegisterTransient<IDBSyncRepository>]
[RegisterTransient<IDBEventRepository>]
[RegisterTransient<IDBMonitoringRepository>]
[RegisterTransient<IDBCronRepository>]
public class DBRepository : IDBRepository, IDBRepositoryBase, IDBSyncRepository, IDBEventRepository, IDBMonitoringRepository, IDBCronRepository
{
    /// <summary>
    /// Opened in the constructor on the configured database file and used by every method of this
    /// instance.
    /// </summary>
    private readonly SQLiteConnection _db;
    private readonly ILogger<DBRepository> _logger;
    /// <summary>
    /// Static, so one lock covers the connections of all instances, not just this one. Every table
    /// access below takes it before touching _db.
    /// </summary>
    private static readonly object _dbLock = new();
    private static int _refCount = 0;


    //--------------------------------------------------------
    public DBRepository(ILogger<DBRepository> logger, ISQLiteConfiguration config)
    {
        _logger = logger;
        // The file name comes from the injected configuration, so all instances built with the
        // same configuration work on the same database file.
        _db = new SQLiteConnection(logger, config.DBFileName);

        _refCount++;
    }

    //--------------------------------------------------------
    public void CronJob_Delete(string key)
    {
        // Lookup and delete run under one lock, so no other repository call can change the row
        // between the two steps.
        lock (_dbLock)
        {
            // do we already have this cron
            var cron = _db.Table<CronJobDO>()
                            .FirstOrDefault(x => x.Key == key);

            // An unknown key leaves the table unchanged and raises no error.
            if (cron != null)
            {
                _db.Delete(cron);
            }
        }
    }

    //--------------------------------------------------------
    public CronJobModel? CronJob_Get(string key)
    {
        lock (_dbLock)
        {
            // Returns null when no row has this key; otherwise the row's fields are copied into a
            // new model.
            var cronDO = _db.Table<CronJobDO>()
                            .FirstOrDefault(x => x.Key == key);

            if (cronDO == null)
            {
                return null;
            }

            // Changing the returned model does not change the database; callers must pass it to
            // CronJob_Update to store the change.
            var cronModel = new CronJobModel()
            {
                Key = cronDO.Key,                
                NextRunTimeUTC = cronDO.NextRunTimeUTC,
                PreviousRunTimeUTC = cronDO.PreviousRunTimeUTC,
                Schedule = cronDO.Schedule,
                CronTopicData = cronDO.CronTopicData,
                CronTopicName = cronDO.CronTopicName
            };

            return cronModel;
        }
    }

    //--------------------------------------------------------
    public List<CronJobModel> CronJob_Get_All()
    {
        lock (_dbLock)
        {
            var models = new List<CronJobModel>();

            // Loads the whole table into memory and then maps each row; an empty table gives an
            // empty list, never null.
            var dos = _db.Table<CronJobDO>().ToList();

            foreach (var cronDO in dos)
            {
                var cronModel = new CronJobModel()
                {
                    Key = cronDO.Key,
                    NextRunTimeUTC = cronDO.NextRunTimeUTC,
                    PreviousRunTimeUTC = cronDO.PreviousRunTimeUTC,
                    Schedule = cronDO.Schedule,
                    CronTopicData = cronDO.CronTopicData,
                    CronTopicName = cronDO.CronTopicName
                };

                models.Add(cronModel);
            }

            return models;
        }
    }

    //--------------------------------------------------------
    public List<CronJobModel> CronJob_Get_ToRun(Instant currentInstant)
    {
        lock (_dbLock)
        {
            var cronModels = new List<CronJobModel>();            

            // The comparison is inclusive: a job whose NextRunTimeUTC equals currentInstant is
            // due. For example, with a next run of 12:00 and a current instant of 12:00, the job
            // is returned, while a next run of 12:01 is not.
            var cronJobDOs = _db.Table<CronJobDO>().Where(x => x.NextRunTimeUTC <= currentInstant).ToList();           

            // Rows are mapped in the order the query returns them; no sort by run time is applied.
            foreach (var cronDO in cronJobDOs)
            {
                var cronModel = new CronJobModel()
                {
                    Key = cronDO.Key,
                    NextRunTimeUTC = cronDO.NextRunTimeUTC,
                    PreviousRunTimeUTC = cronDO.PreviousRunTimeUTC,
                    Schedule = cronDO.Schedule,
                    CronTopicData = cronDO.CronTopicData,
                    CronTopicName = cronDO.CronTopicName
                };

                cronModels.Add(cronModel);
            }

            return cronModels;
        }
    }

    //--------------------------------------------------------
    public void CronJob_Update(CronJobModel cronJob)
    {
        lock (_dbLock)
        {
            // do we already have this cron
            var cronDO = _db.Table<CronJobDO>()
                            .FirstOrDefault(x => x.Key == cronJob.Key);

            // SAFETY, so long as the caller adheres to the locking rule!
            if (cronDO == null)
            {
                // A key not yet stored creates a fresh row object carrying only the key; the
                // fields below fill in the rest.
                cronDO = new CronJobDO();
                cronDO.Key = cronJob.Key;
            }

            // All five fields are overwritten from the model on every call, so a caller must send
            // a complete model, not just the changed fields.
            cronDO.Schedule = cronJob.Schedule;
            cronDO.NextRunTimeUTC = cronJob.NextRunTimeUTC;
            cronDO.PreviousRunTimeUTC = cronJob.PreviousRunTimeUTC;
            cronDO.CronTopicName = cronJob.CronTopicName;
            cronDO.CronTopicData = cronJob.CronTopicData;

            // Save takes _dbLock again while this method already holds it. C# locks are re-entrant
            // on the same thread, so this does not block. Save then inserts or updates according
            // to IsNew.
            Save(cronDO);
        }
    }

    //--------------------------------------------------------
    public int DBVersion_Get()
    {
        if (_db == null)
        {
            throw new Exception($"db must be initialised before calling DBVersion_Get");
        }

        lock (_dbLock)
        {
            // The version is the highest DBV_Number in the DBVersion table, read as one scalar.
            var sqlCommand = new SQLiteCommand(_db)
            {
                CommandText = "SELECT MAX(DBV_Number) FROM [DBVersion]"
            };


            // The scalar is read as a long and narrowed to int for the return type.
            var dbVer = sqlCommand.ExecuteScalar<long>();
            return (int)dbVer;
        }
    }

    //--------------------------------------------------------
    public void Dispose()
    {
        _refCount--;
        if (_refCount < 0)
        {
            _db.Close();
        }

        _db.Close();
    }

    //--------------------------------------------------------
    public IMonitoringSystemDO MonitoringSystem_GetOrNew()
    {
        lock (_dbLock)
        {
            // The table is treated as holding a single row: the first row is returned, and any
            // further rows are ignored. When the table is empty, a new unsaved object is returned;
            // passing it to Save(IMonitoringSystemDO) inserts it.
            return _db.Table<ZduMonitoringSysDO>().FirstOrDefault() ?? new ZduMonitoringSysDO();
        }
    }

    //--------------------------------------------------------
    public IMonitoringTempDO MonitoringTemp_GetOrNew()
    {
        lock (_dbLock)
        {
            // Same pattern for the temperature table: the first row, or a new unsaved object that
            // Save(IMonitoringTempDO) will insert.
            return _db.Table<ZduMonitoringTempDO>().FirstOrDefault() ?? new ZduMonitoringTempDO();
        }
    }

    //--------------------------------------------------------
    public void Save(SQLiteDOBase item)
    {
        lock (_dbLock)
        {
            // IsNew selects between the two writes, so one method serves both first-time storage
            // and later changes.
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

    //--------------------------------------------------------
    public void Save(IEventDO eventDO)
    {
        // Only the Zdu event type is stored; any other IEventDO implementation is ignored without
        // an error.
        if (eventDO is ZduEventDO d)
        {
            Save((SQLiteDOBase)d);
        }
    }

    //--------------------------------------------------------
    public void Save(IMonitoringTempDO monitoringDO)
    {
        // Only ZduMonitoringTempDO is stored; other implementations of the interface are ignored.
        if (monitoringDO is ZduMonitoringTempDO dO)
        {
            Save((SQLiteDOBase)dO);
        }
    }

    //--------------------------------------------------------
    public void Save(IMonitoringSystemDO monitoringDO)
    {
        // Only ZduMonitoringSysDO is stored; other implementations of the interface are ignored.
        if (monitoringDO is ZduMonitoringSysDO dO)
        {
            Save((SQLiteDOBase)dO);
        }
    }

    //--------------------------------------------------------
    public bool Setting_Delete(string name)
    {
        lock (_dbLock)
        {
            // Settings are looked up by name; the first match is the one removed.
            var d = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);

            if (d != null)
            {
                _db.Delete(d);
            }

            // Returns true whether or not a row with that name existed.
            return true;
        }
    }

    //--------------------------------------------------------
    public DorriBex.Common.DeviceLib.DAL.Interfaces.ISettingDO? Setting_Get(string name)
    {
        lock (_dbLock)
        {
            // Returns null when no setting has this name.
            return _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
        }
    }

    //--------------------------------------------------------
    public bool Setting_Set(string name, string value)
    {
        lock (_dbLock)
        {
            // Upsert by name: an existing row has its value replaced, and a missing one is created
            // with this name and then inserted.
            var entity = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name) ?? new SettingDO() { Name = name };

            entity.Value = value;

            if (entity.IsNew)
            {
                _db.Insert(entity);
            }
            else
            {
                _db.Update(entity);
            }

            return true;
        }
    }

    //--------------------------------------------------------
    public ulong SyncLevel_GetLongFor(string objectName)
    {
        lock (_dbLock)
        {
            var d = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName);

            // there is no level for it
            if (d == null)
            {
                // An object with no stored level reports 0, the same value a caller sees before
                // any sync has happened.
                return 0;
            }

            return d.LevelLong;
        }
    }

    //--------------------------------------------------------
    public bool SyncLevel_Update(string objectName, string level)
    {
        lock (_dbLock)
        {
            // Upsert by object name. The level is written as a string here, while
            // SyncLevel_GetLongFor and Dump read LevelLong.
            var entity = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName)
                ?? new SyncLevelDO() { ObjectName = objectName };

            entity.Level = level;

            if (entity.IsNew)
            {
                _db.Insert(entity);
            }
            else
            {
                _db.Update(entity);
            }

            return true;
        }
    }

    //--------------------------------------------------------
    public void UserAccessAllow_Add(UserAccessAllowDO item)
    {
        lock (_dbLock)
        {
            // Despite the name, an item that is already stored is updated rather than added a
            // second time.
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

    //--------------------------------------------------------
    public void UserAccessAllow_Delete(UserAccessAllowDO item)
    {
        lock (_dbLock)
        {
            // Deletes the given object's row directly, with no lookup first.
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public UserAccessAllowDO? UserAccessAllow_GetBy_DorriBexId(long dorriBexId)
    {
        lock (_dbLock)
        {
            // Returns the first allow entry for the id, or null when there is none.
            return _db.Table<UserAccessAllowDO>()
                        .FirstOrDefault(x => x.DorriBexId == dorriBexId);
        }
    }

    //--------------------------------------------------------
    public void UserAccessDeny_Add(UserAccessDenyDO item)
    {
        lock (_dbLock)
        {
            // Same insert-or-update choice as the allow list, here for deny entries.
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

    //--------------------------------------------------------
    public void UserAccessDeny_Delete(UserAccessDenyDO item)
    {
        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public UserAccessDenyDO? UserAccessDeny_GetBy_DorriBexId(long dorriBexId)
    {
        lock (_dbLock)
        {
            // Returns the first deny entry for the id, or null when there is none.
            return _db.Table<UserAccessDenyDO>()
                        .FirstOrDefault(x => x.DorriBexId == dorriBexId);
        }
    }

    //--------------------------------------------------------
    public void UserMovement_Delete(UserMovementDO item)
    {
        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //---------------------------------------------------------
    public List<UserMovementDO> UserMovements_Get(int maxCount)
    {
        lock (_dbLock)
        {
            // Oldest movements come first, ordered by Instant. At most maxCount rows are returned;
            // a maxCount of 0 gives an empty list.
            return _db.Table<UserMovementDO>()
                        .OrderBy(x => x.Instant)
                        .Take(maxCount)
                        .ToList();
        }
    }

    //--------------------------------------------------------
    public void UserPresenceSetting_Delete(UserPresenceSettingDO item)
    {
        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public UserPresenceSettingDO? UserPresenceSetting_Get(long dorriBexId)
    {
        lock (_dbLock)
        {
            // Returns the first presence setting for the id, or null when there is none.
            return _db.Table<UserPresenceSettingDO>()
                        .FirstOrDefault(x => x.DorriBexId == dorriBexId);
        }
    }

    //--------------------------------------------------------
    public void UserState_Delete(UserStateDO item)
    {
        // An object that was never inserted has no row to remove, so the method returns before
        // taking the lock.
        if (item.IsNew)
        {
            return;
        }

        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public UserStateDO? UserState_GetBy_DorriBexId(long dorriBexId)
    {
        lock (_dbLock)
        {
            // Returns the first state row for the id, or null when there is none.
            return _db.Table<UserStateDO>()
                        .FirstOrDefault(x => x.DorriBexId == dorriBexId);
        }
    }

    //---------------------------------------------------------
    public void UserTemporaryAccess_Add(UserTemporaryAccessDO item)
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

    //--------------------------------------------------------
    public void UserTemporaryAccess_Delete(UserTemporaryAccessDO item)
    {
        // As with UserState_Delete, an unsaved grant is skipped without touching the database.
        if (item.IsNew)
        {
            return;
        }

        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public UserTemporaryAccessDO? UserTemporaryAccess_GetBy_Guid(Guid guid)
    {
        lock (_dbLock)
        {
            // Grants are looked up by their Guid; null means no grant carries it.
            return _db.Table<UserTemporaryAccessDO>()
                        .FirstOrDefault(x => x.Guid == guid);
        }
    }

    //--------------------------------------------------------
    public UserTemporaryAccessDO? UserTemporaryAccess_GetBy_DorriBexId(long dorriBexId, Instant instant)
    {
        lock (_dbLock)
        {
            // Both ends of the window are inclusive: a grant from 10:00 to 11:00 matches an
            // instant of exactly 10:00 or 11:00. When several grants for the id cover the instant,
            // only the first one the query yields is returned, and no order is specified.
            return _db.Table<UserTemporaryAccessDO>()
                        .FirstOrDefault(x => x.DorriBexId == dorriBexId
                                          && x.InstantFrom <= instant
                                          && x.InstantTo >= instant);
        }
    }

    //-------------------------------------------------------
    public void ZduEvent_Delete(ZduEventDO item)
    {
        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public List<ZduEventDO> ZduEvents_Get()
    {
        lock (_dbLock)
        {
            // All stored events, oldest first by Instant; nothing is removed by reading them.
            return _db.Table<ZduEventDO>().OrderBy(x => x.Instant).ToList();
        }
    }

    //--------------------------------------------------------
    public void ZduMonitoringCol_Delete(ZduMonitoringColDO item)
    {
        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public ZduMonitoringColDO? ZduMonitoringCol_Get()
    {
        lock (_dbLock)
        {
            // The column monitoring table is read as a single row: the first row, or null when the
            // table is empty.
            return _db.Table<ZduMonitoringColDO>().FirstOrDefault();
        }
    }

    //--------------------------------------------------------
    public void ZduMonitoringSys_Delete(ZduMonitoringSysDO item)
    {
        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public ZduMonitoringSysDO? ZduMonitoringSys_Get()
    {
        lock (_dbLock)
        {
            // Unlike MonitoringSystem_GetOrNew, this returns null instead of a new object when the
            // table is empty.
            return _db.Table<ZduMonitoringSysDO>().FirstOrDefault();
        }
    }

    //---------------------------------------------------------
    public void ZduMonitoringTemp_Delete(ZduMonitoringTempDO item)
    {
        lock (_dbLock)
        {
            _db.Delete(item);
        }
    }

    //--------------------------------------------------------
    public ZduMonitoringTempDO? ZduMonitoringTemp_Get()
    {
        lock (_dbLock)
        {
            // Returns null on an empty table, where MonitoringTemp_GetOrNew would return a new
            // object.
            return _db.Table<ZduMonitoringTempDO>().FirstOrDefault();
        }
    }

    //--------------------------------------------------------
    public List<string> Dump()
    {
        lock (_dbLock)
        {
            // Builds readable diagnostic lines. All the counts and levels are read under one lock,
            // so they describe a single state of the database.
            var rv = new List<string>();

            // Each line has the form "DBRepository.<type>.Count = <n>"; for example, three stored
            // settings give "DBRepository.SettingDO.Count = 3".
            rv.Add($"{nameof(DBRepository)}.{nameof(CronJobDO)}.Count = {_db.Table<CronJobDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(SettingDO)}.Count = {_db.Table<SettingDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(SyncLevelDO)}.Count = {_db.Table<SyncLevelDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(UserAccessAllowDO)}.Count = {_db.Table<UserAccessAllowDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(UserAccessDenyDO)}.Count = {_db.Table<UserAccessDenyDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(UserMovementDO)}.Count = {_db.Table<UserMovementDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(UserPresenceSettingDO)}.Count = {_db.Table<UserPresenceSettingDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(UserStateDO)}.Count = {_db.Table<UserStateDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(UserTemporaryAccessDO)}.Count = {_db.Table<UserTemporaryAccessDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(ZduEventDO)}.Count = {_db.Table<ZduEventDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(ZduMonitoringColDO)}.Count = {_db.Table<ZduMonitoringColDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(ZduMonitoringSysDO)}.Count = {_db.Table<ZduMonitoringSysDO>().Count()}");
            rv.Add($"{nameof(DBRepository)}.{nameof(ZduMonitoringTempDO)}.Count = {_db.Table<ZduMonitoringTempDO>().Count()}");

            // The rows are loaded first and then sorted by ObjectName in memory, so the level
            // lines come out in name order after the thirteen count lines.
            var things = _db.Table<SyncLevelDO>().ToList().OrderBy(x => x.ObjectName);

            foreach (var thing in things)
            {
                rv.Add($"{nameof(DBRepository)}.{nameof(SyncLevelDO)}.{thing.ObjectName} = {thing.LevelLong}");
            }

            return rv;
        }
    }
}
