/*
 * Contract for the local database. It covers saving any DBBase row, sync levels per object name,
 * named settings read and written as typed values, the schema version, and fetch and delete calls
 * for monitoring samples and events. It is disposable, so SettingsRepository obtains it from a
 * scope that disposes it.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.ZIU.Weather.AU.DAL.DO;

namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IDBRepository : IDisposable
    {
        void Save(DBBase item);

        bool SyncLevel_Update(string objectName, string level);
        long SyncLevel_GetLongFor(string objectName);
        SyncLevelDO SyncLevel_GetFor(string objectName);

        /// <summary>
        /// Each typed getter takes a default value. Every setter except Setting_SetBool returns a
        /// bool, and date values use NodaTime Instant.
        /// </summary>
        bool Setting_Set(string name, string value);
        int Setting_GetInt(string name, int defaultValue);
        double Setting_GetDouble(string name, double defaultValue);
        long Setting_GetLong(string name, long defaultValue);
        Guid Setting_GetGuid(string name, Guid defaultValue);
        bool Setting_SetGuid(string name, Guid value);
        Instant Setting_GetDateTime(string name, Instant defaultValue);
        bool Setting_SetDateTime(string name, Instant value);
        bool Setting_SetInt(string name, int value);
        bool Setting_SetDouble(string name, double value);
        bool Setting_SetLong(string name, long value);
        void Setting_SetBool(string name, bool value);
        bool Setting_GetBool(string name, bool defaultValue);
        string Setting_Get(string name, string defaultValue);

        /// <summary>
        /// Returns an int, which ISettingsRepository.DBVersion widens to long.
        /// </summary>
        int DBVersion_Get();
        ZIUMonitoringTempDO ZIUMonitoringTemp_Get();
        ZIUMonitoringSysDO ZIUMonitoringSys_Get();
        void ZIUMonitoringTemp_Delete(ZIUMonitoringTempDO item);
        void ZIUMonitoringSys_Delete(ZIUMonitoringSysDO item);
        List<ZIUEventDO> ZIUEvents_Get();
        void ZIUEvent_Delete(ZIUEventDO item);
    }
}
