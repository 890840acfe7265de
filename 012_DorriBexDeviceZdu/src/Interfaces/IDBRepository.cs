/*
 * Defines the local data store. Access allow, deny and temporary access, presence settings and
 * user state are looked up by id. Movements, monitoring snapshots and events can be read and then
 * deleted one item at a time. Adds and deletes take the data object itself, while Save accepts any
 * SQLiteDOBase, so writes of every stored type go through one generic call. Dump returns the store
 * contents as text lines.
 */
using NodaTime;
using DorriBex.Device.Zdu.DAL.DO;

namespace DorriBex.Device.Zdu.Interfaces;

public interface IDBRepository : IDisposable
{
    #region Access Allow
    public void UserAccessAllow_Add(UserAccessAllowDO item);
    public void UserAccessAllow_Delete(UserAccessAllowDO item);
    public UserAccessAllowDO? UserAccessAllow_GetBy_DorriBexId(long dorriBexId);

    #endregion

    #region Access Deny

    /// <summary>
    /// Access Deny Add
    /// </summary>
    public void UserAccessDeny_Add(UserAccessDenyDO item);
    
    /// <summary>
    /// Access Deny Delete
    /// </summary>
    public void UserAccessDeny_Delete(UserAccessDenyDO item);
    
    /// <summary>
    /// Access Deny Get
    /// </summary>
    public UserAccessDenyDO? UserAccessDeny_GetBy_DorriBexId(long dorriBexId);

    #endregion

    #region Temporary Access
    public void        UserTemporaryAccess_Add(UserTemporaryAccessDO item);
    public void        UserTemporaryAccess_Delete(UserTemporaryAccessDO item);
    public UserTemporaryAccessDO? UserTemporaryAccess_GetBy_Guid(Guid guid);
    /// <summary>
    /// Temporary access is time-bound. This lookup takes an Instant as well as the id, so the
    /// result can differ for the same id at different moments.
    /// </summary>
    public UserTemporaryAccessDO? UserTemporaryAccess_GetBy_DorriBexId(long dorriBexId, Instant instant);
    #endregion

    #region Movement

    /// <summary>
    /// Movement Delete
    /// </summary>
    public void              UserMovement_Delete(UserMovementDO item);
    /// <summary>
    /// maxCount caps the size of the returned list, so movements can be fetched in batches.
    /// </summary>
    public List<UserMovementDO> UserMovements_Get(int maxCount);
    #endregion

    #region Presence Setting

    /// <summary>
    /// Presence Setting Delete
    /// </summary>
    public void UserPresenceSetting_Delete(UserPresenceSettingDO item);
    public UserPresenceSettingDO? UserPresenceSetting_Get(long dorriBexId);
    #endregion

    #region User State
    public void UserState_Delete(UserStateDO item);
    public UserStateDO? UserState_GetBy_DorriBexId(long dorriBexId);
    #endregion

    #region ZduMonitoringCol

    /// <summary>
    /// ZduMonitoringCol Delete
    /// </summary>
    public void ZduMonitoringCol_Delete(ZduMonitoringColDO item);

    /// <summary>
    /// Single-row monitoring reads take no key, and the result may be null when nothing is stored.
    /// </summary>
    public ZduMonitoringColDO? ZduMonitoringCol_Get();
    #endregion

    #region ZduMonitoringTemp

    /// <summary>
    /// ZduMonitoringTemp Delete
    /// </summary>
    public void ZduMonitoringTemp_Delete(ZduMonitoringTempDO item);

    public ZduMonitoringTempDO? ZduMonitoringTemp_Get();
    #endregion

    #region ZduMonitoringSys

    /// <summary>
    /// ZduMonitoringSys Delete
    /// </summary>
    public void ZduMonitoringSys_Delete(ZduMonitoringSysDO item);

    public ZduMonitoringSysDO? ZduMonitoringSys_Get();
    #endregion

    public List<ZduEventDO> ZduEvents_Get();
    public void ZduEvent_Delete(ZduEventDO item);

    public void Save(DorriBex.Common.SQLiteLib.DAL.Base.SQLiteDOBase item);

    public List<string> Dump();
}
