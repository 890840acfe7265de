/*
 * Declares the local database repository. It extends the shared base, cron, event, sync and
 * monitoring repository contracts and adds a generic Save, name/value settings and a schema
 * version query. It also gives read-and-delete access to monitoring snapshots, ZIU events, and
 * Entervo facility, device, tariff and event-type records. Each Entervo record group has the same
 * shape: a Get bounded by maxCount, a Count and a per-item Delete.
 */
using System;
using System.Collections.Generic;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Entervo.DAL.DO;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IDBRepository : IDisposable, IDBRepositoryBase, IDBCronRepository, IDBEventRepository, IDBSyncRepository, IDBMonitoringRepository
    {
        void Save(DBBase item);

        /// <summary>
        /// Settings are stored as string name/value pairs, and the getter takes a fallback value.
        /// </summary>
        bool Setting_Set(string name, string value);
        string Setting_Get(string name, string defaultValue);

        int DBVersion_Get();

        ZIUMonitoringTempDO ZIUMonitoringTemp_Get();
        ZIUMonitoringSysDO ZIUMonitoringSys_Get();

        void ZIUMonitoringTemp_Delete(ZIUMonitoringTempDO item);
        void ZIUMonitoringSys_Delete(ZIUMonitoringSysDO item);

        List<ZIUEventDO> ZIUEvents_Get();
        void ZIUEvent_Delete(ZIUEventDO item);

        List<EntervoFacilityDO> EntervoFacilities_Get(int maxCount);
        long EntervoFacilities_Count();
        void EntervoFacility_Delete(EntervoFacilityDO item);

        List<EntervoDeviceDO> EntervoDevices_Get(int maxCount);
        long EntervoDevices_Count();
        void EntervoDevice_Delete(EntervoDeviceDO item);

        List<EntervoTariffDO> EntervoTariffs_Get(int maxCount);
        long EntervoTariffs_Count();
        void EntervoTariff_Delete(EntervoTariffDO item);

        List<string> Dump();

        SyncLevelDO SyncLevel_GetFor(string objectName);

        List<EntervoEventTypeDO> EntervoEventTypes_Get(int maxCount);
        long EntervoEventTypes_Count();
        void EntervoEventType_Delete(EntervoEventTypeDO item);
    }
}
