/*
 * SQLiteLib's command under DeviceLib's namespace, built on SQLiteLib's own connection type.
 */
namespace DorriBex.Common.DeviceLib.DAL.SQLite
{
  public class SQLiteCommand : DorriBex.Common.SQLiteLib.DAL.SQLite.SQLiteCommand
  {
    public SQLiteCommand(DorriBex.Common.SQLiteLib.DAL.SQLite.SQLiteConnection connection) : base(connection)
    {
    }
  }
}
