using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Common.DeviceLib.DAL.SQLite
{
  /// <summary>
  /// The bundled e_sqlite3 native library, as shipped for win-x64/x86/arm64.
  /// </summary>
  public class SQLiteWindowsImports : SQLiteImports, ISQLiteImports
  {
  }
}
