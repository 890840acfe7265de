/*
 * Reads and writes named settings, with Setting_Set reporting success as a bool.
 */
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IDBRepositoryBase
  {
    bool Setting_Set(string name, string value);
    ISettingDO Setting_Get(string name);
  }
}
