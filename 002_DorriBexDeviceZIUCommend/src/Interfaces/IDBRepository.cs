/*
 * Declares the device's storage contract. It covers saving DBBase items and named string settings,
 * a database version number, and monitoring records and events that can be fetched and deleted. It
 * also covers site mappings, a text dump and per-object sync levels.
 */
using System.Collections.Generic;

using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Commend.DAL.DO;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    /// <summary>
    /// Merges the shared base, cron, event, sync and monitoring repository contracts with
    /// IDisposable, so holders should dispose instances.
    /// </summary>
    public interface IDBRepository : IDBRepositoryBase, IDBCronRepository, IDBEventRepository, IDBSyncRepository, IDBMonitoringRepository, System.IDisposable
    {
        void Save(DBBase item);
        bool Setting_Set(string name, string value);
        string Setting_Get(string name, string defaultValue);

        int DBVersion_Get();

        ZIUMonitoringTempDO ZIUMonitoringTemp_Get();
        ZIUMonitoringSysDO ZIUMonitoringSys_Get();
        void ZIUMonitoringTemp_Delete(ZIUMonitoringTempDO item);
        void ZIUMonitoringSys_Delete(ZIUMonitoringSysDO item);

        List<ZIUEventDO> ZIUEvents_Get();
        void ZIUEvent_Delete(ZIUEventDO item);
        void SiteMapping_Delete_All();

        List<SiteMappingDO> SiteMapping_Get_All();

        List<string> Dump();

        SyncLevelDO SyncLevel_GetFor(string objectName);
    }
}
