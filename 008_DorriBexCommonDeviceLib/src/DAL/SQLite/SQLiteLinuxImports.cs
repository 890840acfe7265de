using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Common.DeviceLib.DAL.SQLite
{
  /// <summary>
  /// The bundled e_sqlite3 native library, as shipped for linux-x64/arm/arm64.
  /// </summary>
  public class SQLiteLinuxImports : SQLiteImports, ISQLiteImports
  {
  }
}
