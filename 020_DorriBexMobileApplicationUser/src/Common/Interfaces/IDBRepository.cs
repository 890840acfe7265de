/*
 * Data access for the app's local SQLite store: one repository that saves objects, reads them by
 * guid or key, and counts them. It tracks a sync level for each object name and holds localised
 * strings per language. Callers own the instance and dispose it.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Guids;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IDBRepository : IDisposable
    {
        /// <summary>
        /// Takes any SQLite data object base, so one method covers every table.
        /// </summary>
        void Save(SQLiteDOBase item);
        /// <summary>
        /// Levels are written as strings, but SyncLevel_GetLongFor reads them back as ulong. Only
        /// levels that parse as numbers therefore round-trip.
        /// </summary>
        bool SyncLevel_Update(string objectName, string level);
        ulong SyncLevel_GetLongFor(string objectName);
        LocalisedStringDO LocalisedString_GetBy_KeyLangPair(string localisedStringKey, string lang);
        void LocalisedString_Delete(LocalisedStringDO localisedString);
        int CurrentDBVersion { get; }
        List<LocalisedStringDO> LocalisedStrings_GetFor_Lang(string lang);
        SiteDO Site_Get(SiteGuid guid);
        SiteDO Site_Get(long id);
        CreditCardDO CreditCard_Get(CardGuid guid);
        /// <summary>
        /// Works on one table type at a time, chosen by the generic argument.
        /// </summary>
        void ClearAll<T>() where T : SQLiteDOBase;
        long Sessions_GetAllOpen_Count();
        long Sessions_Count();
        /// <summary>
        /// Bookings are split into current and historical around a local date-time, while permits
        /// below use a date only.
        /// </summary>
        List<BookingDO> Bookings_GetCurrent(LocalDateTime localDateTime);
        List<BookingDO> Bookings_GetHistorical(LocalDateTime localDateTime);
        BookingDO Booking_Get(BookingGuid guid);
        List<PermitDO> Permits_GetCurrent(LocalDate localDate);
        List<PermitDO> Permits_GetHistorical(LocalDate localDate);
        PermitDO Permit_Get(PermitGuid guid);
        SessionDO Session_Get(SessionGuid guid);
        List<DriverDeviceDO> DriverDevice_GetAll();
        SiteDO Site_GetBy_SiteCode(uint siteCode);
        SessionTransferDO SessionTransfer_GetBy_SiteGuid(SiteGuid siteGuid, SessionTransferStatusEnum status);
        List<ZoneConfigDO> ZoneConfig_GetFor_SiteCode(uint siteCode);
        List<ProximityConfigDO> ProximityConfig_GetFor_SiteCode(uint siteCode);
        UserConfigDO UserConfig_Get();
        CreditCardSiteDO CreditCardSite_Get(CardGuid guid);
        List<CreditCardDO> CreditCards_GetAll();
        List<CreditCardSiteDO> CreditCardSites_GetAll();
        DeviceSettingDO DeviceSetting_Get(DeviceSettingGuid guid);
        /// <summary>
        /// Looks up a zone config by site code plus device id, for use during sync.
        /// </summary>
        ZoneConfigDO ZoneConfig_ForSync(uint siteCode, ushort deviceId);
        DriverDeviceDO DriverDevice_Get(Guid guid);
        ProximityConfigDO ProximityConfig_ForSync(uint siteCode, ushort deviceId);
        VehicleDO Vehicle_Get(VehicleGuid guid);
        List<VehicleDO> Vehicles_GetAll();
        long Vehicles_Get_Count();
        Dictionary<string, string> SyncLevels_GetAll();
        /// <summary>
        /// Counting is limited to soft-deletable types that can be constructed without arguments.
        /// </summary>
        long Get_Count<T>() where T : SQLiteDOBase, ISoftDelete, new();
        bool CreditCard_Exists();

        /// <summary>
        /// maxCount caps how many of the newest search entries come back.
        /// </summary>
        List<SessionSearchDO> SessionSearch_GetNewest(int maxCount);

        List<SessionDO> Sessions_GetFor_GroupGuid(SessionGroupGuid groupGuid);

        SessionSearchDO SessionSearch_GetFor_Group(SessionGroupGuid groupGuid);
        SessionSearchDO SessionSearch_GetFor_Session(SessionGuid sessionGuid);
        AlertDO Alert_Get(AlertGuid alertGuid);
        List<AlertDO> Alerts_Get();
        /// <summary>
        /// Answers yes or no without returning the alerts themselves.
        /// </summary>
        bool Alerts_Exists_Recent_UnRead();
    }
}
