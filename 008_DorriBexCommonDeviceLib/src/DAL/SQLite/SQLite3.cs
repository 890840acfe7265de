namespace DorriBex.Common.DeviceLib.DAL.SQLite
{
  /// <summary>
  /// DeviceLib's name for SQLiteLib's SQLite3: the same Result/ColType enums and the same
  /// registered imports (Register, Init).
  /// </summary>
  public class SQLite3 : DorriBex.Common.SQLiteLib.DAL.SQLite.SQLite3
  {
    protected SQLite3() { }
  }
}
