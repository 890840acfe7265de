namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  /// <summary>
  /// A thin wrapper over the native SQLite C API that the connections run on; the pointers are raw
  /// db and statement handles. Same shape as DeviceLib's ISQLiteImports, which extends this one.
  /// </summary>
  public interface ISQLiteImports
  {
    SQLite3.Result Open(string filename, out IntPtr db);
    SQLite3.Result Close(IntPtr db);
    SQLite3.Result BusyTimeout(IntPtr db, int milliseconds);
    int Changes(IntPtr db);
    /// <summary>
    /// Throws SQLiteException when the query does not compile; the statement needs Finalize.
    /// </summary>
    IntPtr Prepare2(IntPtr db, string query);
    SQLite3.Result Step(IntPtr stmt);
    SQLite3.Result Reset(IntPtr stmt);
    SQLite3.Result Finalize(IntPtr stmt);
    long LastInsertRowId(IntPtr db);
    string GetErrorMessage(IntPtr db);
    int BindParameterIndex(IntPtr stmt, string name);
    int BindNull(IntPtr stmt, int index);
    int BindInt(IntPtr stmt, int index, int val);
    int BindInt64(IntPtr stmt, int index, long val);
    int BindDouble(IntPtr stmt, int index, double val);
    int BindText(IntPtr stmt, int index, string val, int n, IntPtr free);
    int BindBlob(IntPtr stmt, int index, byte[] val, int n, IntPtr free);
    int ColumnCount(IntPtr stmt);
    /// <summary>
    /// Returns a pointer to a native UTF-16 string, which the caller must marshal.
    /// </summary>
    IntPtr ColumnName16(IntPtr stmt, int index);
    SQLite3.ColType ColumnType(IntPtr stmt, int index);
    int ColumnInt(IntPtr stmt, int index);
    long ColumnInt64(IntPtr stmt, int index);
    double ColumnDouble(IntPtr stmt, int index);
    string ColumnString(IntPtr stmt, int index);
    byte[] ColumnByteArray(IntPtr stmt, int index);
  }
}
