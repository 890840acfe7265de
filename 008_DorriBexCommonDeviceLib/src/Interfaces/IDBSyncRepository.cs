/*
 * Stores sync levels per key as strings and reads them back as ulong.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IDBSyncRepository
  {
    bool SyncLevel_Update(string key, string value);
    ulong SyncLevel_GetLongFor(string key);
  }
}
