/*
 * Extends the SQLite library's IHasExData with hooks around saving and loading.
 */
using NodaTime;

namespace DorriBex.Common.DeviceLib.DAL.Interfaces
{
  public interface IHasExData : DorriBex.Common.SQLiteLib.DAL.Interfaces.IHasExData
  {
    void BeforeSave();
    void AfterLoad();
  }
}
