/*
 * Wraps one SQLite connection per instance and offers typed lookups, upserts, counts and deletes
 * over the app's data objects: settings, sync levels, localised strings, sessions, bookings,
 * permits, alerts, cards, vehicles, queued messages and configuration rows. Every query and write
 * except CurrentDBVersion runs under one static lock shared by all instances. As a result,
 * repositories holding different connections to the same file take turns. Writes use the
 * connection's Insert or Update, chosen by the object's IsNew flag, or raw DELETE statements. Most
 * list and count queries skip soft-deleted rows. Most single-row lookups by an object's own guid
 * or id return the row whatever its Deleted flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DorriBex.CommonLib;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Common.SQLiteLib.Interfaces.Scopes;
using DorriBex.Common.SQLiteLib.Scopes;
using DorriBex.Mobile.CommonLib.Droid.DAL.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Guids;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.DAL
{
    /// <summary>
    /// Registered under both repository interfaces, so one class serves both general data access
    /// and the message queue.
    /// </summary>
    [RegisterTransient<IDBRepository>]
    [RegisterTransient<IQueuedMessageDBRepository>]
    public class DBRepository : IDBRepository, IDisposable, IQueuedMessageDBRepository, ISQLiteRepositoryBase
    {
        private readonly ILogger<DBRepository> _logger;
        /// <summary>
        /// Kept so CurrentDBVersion can open its own connection to the same database file.
        /// </summary>
        private readonly ISQLiteConfiguration _config;
        /// <summary>
        /// Opened in the constructor and used by every locked member; CurrentDBVersion does not
        /// touch it.
        /// </summary>
        private readonly SQLiteConnection _db;

        // Use a lock to prevent multiple concurrent access on the DB by one Thread
        // Also prevent multiple instances concurrently accessing the same DB
        private static readonly object _dbLock = new object();

        // singleton count, how many times has the DBRepo been created
        private static int _refCount = 0;

        // any time a credit card is applied to a payable session
        // use this lock to ensure we do not introduce a race condition
        // by having multiple sessions attempt to lock the same credit card
        public static readonly object CreditCard_Lock = new object();

        /// <summary>
        /// Instantiate a new shared SQLite DB connection
        /// </summary>
        public DBRepository(ILogger<DBRepository> logger, ISQLiteConfiguration config)
        {
            _logger = logger;
            _config = config;
            // Each instance opens its own connection to the configured file. Coordination between
            // instances comes only from the static _dbLock.
            _db = new SQLiteConnection(logger, config.DBFileName);
            _refCount++;
        }

        /// <summary>
        /// Close the SQLite connection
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
        /// Save any SQLite DO
        /// </summary>
        /// <param name="item"></param>
        public void Save(SQLiteDOBase item)
        {
            // Insert versus Update is decided by the object's IsNew flag, not by a lookup, so the
            // caller must pass an object whose flag matches whether its row exists.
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

        // --------------------------------------------------------------------
        // SyncLevelDO
        // --------------------------------------------------------------------

        public bool SyncLevel_Update(string objectName, string level)
        {
            lock (_dbLock)
            {
                // Upsert that reuses the live row for objectName if there is one, otherwise builds
                // a new one. Soft-deleted rows are ignored, so a name whose only row is
                // soft-deleted gets a new row inserted alongside it.
                var i = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName && x.Deleted == false);
                if (i == null)
                {
                    i = new SyncLevelDO();
                    i.ObjectName = objectName;
                }
                i.Level = level;
                if (i.IsNew)
                {
                    _db.Insert(i);
                }
                else
                {
                    _db.Update(i);
                }

                // Returns true on every path that completes.
                return true;
            }
        }

        // --------------------------------------------------------------------
        // SettingDO
        // --------------------------------------------------------------------

        public bool Setting_Delete(string name)
        {
            lock (_dbLock)
            {
                // Like Setting_Get and Setting_Set, this lookup skips soft-deleted rows, so it
                // removes the live setting with that name.
                var i = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name && x.Deleted == false);
                if (i != null)
                {
                    _db.Delete(i);
                }

                // Returns true whether or not a setting with that name was found.
                return true;
            }
        }

        /// <summary>
        /// Reads the schema version through a separate connection that is opened and closed on each
        /// call, without taking _dbLock.
        /// </summary>
        public int CurrentDBVersion
        {
            get
            {
                int dbVersion = 0;
                try
                {
                    using (var conn = new SQLiteConnection(_logger, _config.DBFileName))
                    {
                        var cmd = new SQLiteCommand(conn);
                        // Counts tables named DBVersion in sqlite_master; when that table is
                        // absent, the version is reported as 0 rather than as an error.
                        cmd.CommandText =
                            "SELECT COUNT(*) FROM sqlite_master WHERE type='table' and Name = 'DBVersion'";
                        long count = cmd.ExecuteScalar<long>();
                        if ((Convert.ToInt64(count)) != 1)
                        {
                            return 0;
                        }
                        // With the table present, the version is the highest DBV_Number; for
                        // example, rows numbered 1, 2 and 5 give 5.
                        cmd.CommandText =
                            "SELECT MAX(DBV_Number) FROM [DBVersion]";
                        var result = cmd.ExecuteScalar<long>();

                        // Narrowing to int throws OverflowException for values above int.MaxValue,
                        // which the catch below handles.
                        dbVersion = Convert.ToInt32(result);

                        return dbVersion;
                    }
                }
                catch (Exception exc)
                {
                    // Any failure, including the narrowing above, is logged and rethrown as a
                    // plain Exception carrying only the message, so the original exception type
                    // and stack trace are not passed on.
                    _logger.LogError("GetCurrentVersion failed. {Exception}", exc.Message);
                    throw new Exception("Unable to GetCurrentVersion " + exc.Message);
                }
            }
        }

        public bool Setting_Set(string name, string value)
        {
            lock (_dbLock)
            {
                // Same upsert pattern as SyncLevel_Update, keyed on Name and restricted to live
                // rows.
                var i = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name && x.Deleted == false);
                if (i == null)
                {
                    i = new SettingDO();
                    i.Name = name;
                }
                i.Value = value;
                if (i.IsNew)
                {
                    _db.Insert(i);
                }
                else
                {
                    _db.Update(i);
                }


                return true;
            }
        }

        public ISettingDO Setting_Get(string name)
        {
            lock (_dbLock)
            {
                // Returns null when no live setting has this name.
                var s = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name && x.Deleted == false);
                return s;
            }
        }

        // --------------------------------------------------------------------
        // LocalisedStringDO
        // --------------------------------------------------------------------

        public LocalisedStringDO LocalisedString_GetBy_KeyLangPair(string localisedStringKey, string lang)
        {
            lock (_dbLock)
            {
                // No Deleted filter is applied, so a key and language pair is matched whatever its
                // soft-delete state. Returns null when absent.
                LocalisedStringDO localisedStringDO = _db.Table<LocalisedStringDO>()
                    .FirstOrDefault(l => l.Key == localisedStringKey && l.Lang == lang);

                return localisedStringDO;
            }
        }

        public List<LocalisedStringDO> LocalisedStrings_GetFor_Lang(string lang)
        {
            lock (_dbLock)
            {
                // Returns every row for the language, soft-deleted ones included; an unknown
                // language yields an empty list.
                return _db.Table<LocalisedStringDO>().Where(l => l.Lang == lang).ToList<LocalisedStringDO>();
            }
        }

        public virtual void LocalisedString_Delete(LocalisedStringDO localisedString)
        {
            lock (_dbLock)
            {
                // Removes the row by Id with raw SQL, a hard delete that bypasses the Deleted
                // flag.
                _db.Execute("DELETE FROM LocalisedString WHERE Id = ?", localisedString.Id);
            }
        }

        // --------------------------------------------------------------------
        // QueuedMessageDO
        // --------------------------------------------------------------------

        public virtual void QueuedMessage_Delete(IQueuedMessageDO queuedMessage)
        {
            lock (_dbLock)
            {
                // The cast requires the argument to be a QueuedMessageDO; any other
                // IQueuedMessageDO implementation throws InvalidCastException. Its Identity is
                // matched against the QueuedMessageId column.
                _db.Execute("DELETE FROM QueuedMessage WHERE QueuedMessageId = ?", ((QueuedMessageDO)queuedMessage).Identity);
            }
        }

        public void QueuedMessage_Save(string url, string message, Instant instant)
        {
            // The object is built outside the lock. Save then takes _dbLock and inserts or updates
            // it according to its IsNew flag.
            var qm = new QueuedMessageDO();
            qm.Url = url;
            qm.Message = message;
            qm.QueuedDate = instant;
            Save(qm);
        }

        public virtual IQueuedMessageDO QueuedMessage_GetOldest()
        {
            lock (_dbLock)
            {
                // Ascending QueuedDate puts the earliest queued message first. Returns null when
                // the queue is empty; no Deleted filter applies.
                return _db.Table<QueuedMessageDO>().OrderBy(x => x.QueuedDate).Take(1).FirstOrDefault();
            }
        }

        public ulong SyncLevel_GetLongFor(string objectName)
        {
            lock (_dbLock)
            {
                // Deleted is checked here, as in SyncLevel_Update, so a soft-deleted row never
                // supplies its level.
                var syncLevel = _db.Table<SyncLevelDO>().FirstOrDefault(x => x.ObjectName == objectName && x.Deleted == false);
                if (syncLevel == null)
                {
                    return 0;
                }
                // Returns LevelLong from the live row, or 0 when the object has no live row.
                return syncLevel.LevelLong;
            }
        }

        public Dictionary<string, string> SyncLevels_GetAll()
        {
            lock (_dbLock)
            {
                var dict = new Dictionary<string, string>();
                // Unlike the other sync-level members, this reads all rows, soft-deleted ones
                // included. If two rows share an ObjectName, the indexer keeps the later one in
                // read order instead of throwing; for example, a level-7 row followed by a level-9
                // row yields 9.
                var syncLevels = _db.Table<SyncLevelDO>().ToList();
                foreach (var syncLevel in syncLevels)
                {
                    dict[syncLevel.ObjectName] = syncLevel.Level;
                }
                return dict;
            }
        }

        public SiteDO Site_Get(SiteGuid guid)
        {
            lock (_dbLock)
            {
                // Matches by guid only, so a soft-deleted site is still returned; null when
                // nothing matches.
                return _db.Table<SiteDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public SiteDO Site_Get(long id)
        {
            lock (_dbLock)
            {
                // Looks up by the row's Identity rather than its guid, with no Deleted filter.
                return _db.Table<SiteDO>().FirstOrDefault(x => x.Identity == id);
            }
        }

        public SiteDO Site_GetBy_SiteCode(uint siteCode)
        {
            lock (_dbLock)
            {
                // Returns the first row with this numeric site code, soft-deleted rows included.
                return _db.Table<SiteDO>().FirstOrDefault(x => x.Code == siteCode);
            }
        }

        public CreditCardDO CreditCard_Get(CardGuid guid)
        {
            lock (_dbLock)
            {
                return _db.Table<CreditCardDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public SessionTransferDO SessionTransfer_GetBy_SiteGuid(SiteGuid siteGuid, SessionTransferStatusEnum status)
        {
            lock (_dbLock)
            {
                // Status is compared through its long value on both sides. Returns the first
                // transfer for the site in that status, or null.
                return _db.Table<SessionTransferDO>().FirstOrDefault(ses => ses.SiteGuid == siteGuid && (long)ses.Status == (long)status);
            }

        }

        public void ClearAll<T>() where T : SQLiteDOBase
        {
            lock (_dbLock)
            {
                // Throws before any SQL runs if T lacks TableNameAttribute.
                string tableName = GetTableNameForDO<T>();
                string sql = "DELETE FROM " + tableName;

                // Removes every row of the table, soft-deleted or not, with a single hard DELETE.
                _db.Execute(sql);
            }
        }


        public long Get_Count<T>() where T : SQLiteDOBase, ISoftDelete, new()
        {
            lock (_dbLock)
            {
                // Counts live rows only; the ISoftDelete constraint is what lets the query read
                // Deleted on T.
                return _db.Table<T>().Where(x => x.Deleted == false).Count();
            }
        }

        private static string GetTableNameForDO<T>() where T : SQLiteDOBase
        {
            // inherit is false, so the attribute must be declared on T itself; one declared only
            // on a base class is not found and leads to the exception below.
            var attribute = typeof(T).GetCustomAttribute<TableNameAttribute>(false);
            if (attribute != null)
            {
                return attribute.TableName;
            }
            else
            {
                throw new Exception("Unable to retrieve table name from T. Please make sure that T has TableNameAttribute defined.");
            }
        }

        public long Sessions_GetAllOpen_Count()
        {
            lock (_dbLock)
            {
                // A session counts as open only when both its local and its UTC end times are
                // null, since the default of a nullable type is null.
                return _db.Table<SessionDO>().Where(
                    s => s.EndTimeLocal == default(LocalDateTime?) && 
                    s.EndTimeUTC == default(Instant?) &&
                    s.Deleted == false 
                    ).Count();
            }
        }

        public long Sessions_Count()
        {
            lock (_dbLock)
            {
                return _db.Table<SessionDO>().Where(s => s.Deleted == false).Count();
            }
        }

        public List<SessionSearchDO> SessionSearch_GetNewest(int maxCount)
        {
            lock(_dbLock)
            {
                var sessions = new List<SessionSearchDO>();
                // The first pass takes up to maxCount live open sessions, newest first by
                // SortDateTimeLocal.
                sessions.AddRange(
                    _db.Table<SessionSearchDO>().
                        Where(s => s.IsOpen == true && s.Deleted == false).
                        OrderByDescending(s => s.SortDateTimeLocal).
                        Take(maxCount).
                        ToList()
                );

                // The remaining quota is filled with closed sessions. For example, maxCount 10
                // with 3 open sessions takes up to 7 closed ones; with 10 or more open sessions
                // the second query is skipped. Open sessions always come before closed ones, so
                // the combined list is not sorted by date overall.
                maxCount -= sessions.Count();
                if (maxCount > 0)
                {
                    sessions.AddRange(
                        _db.Table<SessionSearchDO>().
                            Where(s => s.IsOpen == false && s.Deleted == false).
                            OrderByDescending(s => s.SortDateTimeLocal).
                            Take(maxCount).
                            ToList()
                    );
                }

                return sessions;
            }
        }

        public List<SessionDO> Sessions_GetFor_GroupGuid(SessionGroupGuid groupGuid)
        {
            lock (_dbLock)
            {
                // Returns the live sessions of the group in table order, or an empty list when
                // there are none.
                return _db.Table<SessionDO>().Where(s => s.GroupGuid == groupGuid && s.Deleted == false).ToList<SessionDO>();
            }
        }

        public SessionSearchDO SessionSearch_GetFor_Group(SessionGroupGuid groupGuid)
        {
            lock (_dbLock)
            {
                return _db.Table<SessionSearchDO>().FirstOrDefault(x => x.GroupGuid == groupGuid && x.Deleted == false);
            }
        }

        public SessionSearchDO SessionSearch_GetFor_Session(SessionGuid sessionGuid)
        {
            lock (_dbLock)
            {
                return _db.Table<SessionSearchDO>().FirstOrDefault(x => x.SessionGuid == sessionGuid && x.Deleted == false);
            }
        }
        

        public List<BookingDO> Bookings_GetCurrent(LocalDateTime localDateTime)
        {
            lock (_dbLock)
            {
                // Current means ending at or after the given time. Because Bookings_GetHistorical
                // uses <= on the same field, a booking ending exactly at that time appears in both
                // lists.
                return _db.Table<BookingDO>().Where(x => x.Deleted == false && x.EndTimeLocal >= localDateTime).ToList();
            }
        }

        public List<BookingDO> Bookings_GetHistorical(LocalDateTime localDateTime)
        {
            lock (_dbLock)
            {
                return _db.Table<BookingDO>().Where(x => x.Deleted == false && x.EndTimeLocal <= localDateTime).ToList();
            }
        }

        public BookingDO Booking_Get(BookingGuid guid)
        {
            lock (_dbLock)
            {
                // Matches by guid with no Deleted filter; null when absent.
                return _db.Table<BookingDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public AlertDO Alert_Get(AlertGuid guid)
        {
            lock (_dbLock)
            {
                return _db.Table<AlertDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public List<AlertDO> Alerts_Get()
        {
            lock (_dbLock)
            {
                // Orders live alerts newest first by their UTC time.
                return _db.Table<AlertDO>().Where(x => x.Deleted == false).OrderByDescending(x => x.DateTimeUTC).ToList();
            }
        }

        public bool Alerts_Exists_Recent_UnRead()
        {
            lock (_dbLock)
            {
                // True when any live alert is unread. No time window is applied, and Take(1)
                // limits the fetch to at most one row.
                return _db.Table<AlertDO>().Where(x => x.Deleted == false && x.Read == false).Take(1).ToList().Any();
            }
        }

        public List<PermitDO> Permits_GetCurrent(LocalDate localDate)
        {
            lock (_dbLock)
            {
                // A permit missing either its end date or its start date always counts as current.
                // Otherwise its end date must fall on or after localDate, so a permit that ended
                // the day before is excluded.
                return _db.Table<PermitDO>().Where(x => x.Deleted == false && (x.EndDateLocal == null || x.StartDateLocal == null || x.EndDateLocal >= localDate)).ToList();
            }
        }

        public List<PermitDO> Permits_GetHistorical(LocalDate localDate)
        {
            lock (_dbLock)
            {
                // Historical requires both dates to be present and an end date on or before
                // localDate, so undated permits never appear here. A permit ending exactly on
                // localDate appears in both lists.
                return _db.Table<PermitDO>().Where(x => x.Deleted == false && x.EndDateLocal <= localDate && x.EndDateLocal != null && x.StartDateLocal != null).ToList();
            }
        }

        public PermitDO Permit_Get(PermitGuid guid)
        {
            lock (_dbLock)
            {
                return _db.Table<PermitDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public SessionDO Session_Get(SessionGuid guid)
        {
            lock (_dbLock)
            {
                return _db.Table<SessionDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public List<DriverDeviceDO> DriverDevice_GetAll()
        {
            lock (_dbLock)
            {
                return _db.Table<DriverDeviceDO>().Where(x => x.Deleted == false).ToList();
            }
        }

        public List<ZoneConfigDO> ZoneConfig_GetFor_SiteCode(uint siteCode)
        {
            lock (_dbLock)
            {
                // Returns live zone configurations for the site, or an empty list when there are
                // none.
                return _db.Table<ZoneConfigDO>().Where(x => x.SiteCode == siteCode && x.Deleted == false).ToList();
            }
        }

        public List<ProximityConfigDO> ProximityConfig_GetFor_SiteCode(uint siteCode)
        {
            lock (_dbLock)
            {
                return _db.Table<ProximityConfigDO>().Where(x => x.SiteCode == siteCode && x.Deleted == false).ToList();
            }
        }

        public UserConfigDO UserConfig_Get()
        {
            lock (_dbLock)
            {
                // Returns the first row in table order with no filter at all, or null when the
                // table is empty.
                return _db.Table<UserConfigDO>().FirstOrDefault();
            }
        }

        public CreditCardSiteDO CreditCardSite_Get(CardGuid guid)
        {
            lock (_dbLock)
            {
                return _db.Table<CreditCardSiteDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public List<CreditCardDO> CreditCards_GetAll()
        {
            lock (_dbLock)
            {
                return _db.Table<CreditCardDO>().Where(x => x.Deleted == false).ToList();
            }
        }

        public List<CreditCardSiteDO> CreditCardSites_GetAll()
        {
            lock (_dbLock)
            {
                return _db.Table<CreditCardSiteDO>().Where(x => x.Deleted == false).ToList();
            }
        }

        public DeviceSettingDO DeviceSetting_Get(DeviceSettingGuid guid)
        {
            lock (_dbLock)
            {
                return _db.Table<DeviceSettingDO>().FirstOrDefault(x => x.Guid == guid);
            }

        }

        public ZoneConfigDO ZoneConfig_ForSync(uint siteCode, ushort deviceId)
        {
            lock (_dbLock)
            {
                // Unlike ZoneConfig_GetFor_SiteCode, this has no Deleted filter, so a soft-deleted
                // row for the site and device is still found.
                return _db.Table<ZoneConfigDO>().FirstOrDefault(x => x.SiteCode == siteCode && x.DeviceId == deviceId);
            }
        }

        public DriverDeviceDO DriverDevice_Get(Guid guid)
        {
            lock (_dbLock)
            {
                // Takes a plain Guid rather than a typed guid, and matches regardless of the
                // Deleted flag.
                return _db.Table<DriverDeviceDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public ProximityConfigDO ProximityConfig_ForSync(uint siteCode, ushort deviceId)
        {
            lock (_dbLock)
            {
                // Like ZoneConfig_ForSync, this has no Deleted filter, unlike
                // ProximityConfig_GetFor_SiteCode.
                return _db.Table<ProximityConfigDO>().FirstOrDefault(x => x.SiteCode == siteCode && x.DeviceId == deviceId);
            }
        }
        public VehicleDO Vehicle_Get(VehicleGuid guid)
        {

            lock (_dbLock)
            {
                return _db.Table<VehicleDO>().FirstOrDefault(x => x.Guid == guid);
            }
        }

        public List<VehicleDO> Vehicles_GetAll()
        {
            lock (_dbLock)
            {
                return _db.Table<VehicleDO>().Where(x => x.Deleted == false).ToList();
            }
        }

        public long Vehicles_Get_Count()
        {
            lock (_dbLock)
            {
                // Counts live vehicles only; an empty table gives 0.
                long total = _db.Table<VehicleDO>().Count(x => x.Deleted == false);


                return total;
            }
        }

        public bool CreditCard_Exists()
        {
            lock (_dbLock)
            {
                var cards = _db.Table<CreditCardDO>();

                // Only live cards in the Active state count; cards in any other state make this
                // false.
                return cards.Count(x => x.Deleted == false && x.State == CreditCardStateEnum.Active) > 0;
            }
        }
    }
}
