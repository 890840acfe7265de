/*
 * Saves temperature and system monitoring rows; the GetOrNew methods return either an existing
 * record or a fresh one.
 */
using DorriBex.Common.DeviceLib.DAL.Interfaces;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IDBMonitoringRepository
  {
    void Save(IMonitoringTempDO monitoringDO);
    void Save(IMonitoringSystemDO monitoringDO);

    IMonitoringSystemDO MonitoringSystem_GetOrNew();
    IMonitoringTempDO MonitoringTemp_GetOrNew();
  }
}
