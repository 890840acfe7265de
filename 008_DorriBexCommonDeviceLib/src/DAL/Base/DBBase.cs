namespace DorriBex.Common.DeviceLib.DAL.Base
{
  /// <summary>
  /// Base of DeviceLib's data objects: Identity and IsNew as in SQLiteLib's SQLiteDOBase.
  /// </summary>
  public abstract class DBBase : DorriBex.Common.SQLiteLib.DAL.Base.SQLiteDOBase
  {
  }
}
