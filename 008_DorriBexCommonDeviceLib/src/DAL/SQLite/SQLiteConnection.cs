namespace DorriBex.Common.DeviceLib.DAL.SQLite
{
  /// <summary>
  /// SQLiteLib's connection, opened by path alone.
  /// </summary>
  public class SQLiteConnection : DorriBex.Common.SQLiteLib.DAL.SQLite.SQLiteConnection
  {
    public SQLiteConnection(string databasePath) : base(null, databasePath)
    {
    }
  }
}
