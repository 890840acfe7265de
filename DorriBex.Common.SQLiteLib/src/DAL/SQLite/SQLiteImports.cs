/*
 * Implements the import interface with direct P/Invoke calls into the e_sqlite3 native library,
 * one managed method per native function. Most methods pass straight through. The wrappers add
 * only what a managed caller needs: Prepare2 turns a compile failure into a SQLiteException with
 * the database's message, the text readers copy UTF-16 pointers owned by SQLite into .NET strings,
 * and ColumnByteArray copies a blob into a new array.
 */
using System.Runtime.InteropServices;

namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  /// <summary>
  /// ISQLiteImports over the e_sqlite3 native library that SQLitePCLRaw.bundle_e_sqlite3 ships for
  /// each platform (Linux x64/arm, Windows, Android).
  /// </summary>
  public class SQLiteImports : ISQLiteImports
  {
    /// <summary>
    /// A missing native library surfaces as a DllNotFoundException on the first call, not when the
    /// class loads.
    /// </summary>
    const string Lib = "e_sqlite3";

    /// <summary>
    /// The path is passed as UTF-8, and SQLite creates the file when it does not exist.
    /// </summary>
    public SQLite3.Result Open(string filename, out IntPtr db) => sqlite3_open(filename, out db);
    /// <summary>
    /// close_v2 defers the real close while statements remain unfinalized, instead of returning
    /// Busy.
    /// </summary>
    public SQLite3.Result Close(IntPtr db) => sqlite3_close_v2(db);
    public SQLite3.Result BusyTimeout(IntPtr db, int milliseconds) => sqlite3_busy_timeout(db, milliseconds);
    public int Changes(IntPtr db) => sqlite3_changes(db);

    public IntPtr Prepare2(IntPtr db, string query)
    {
      // A length of -1 reads the query up to its terminator; only the first statement is compiled,
      // so any text after a semicolon is not run.
      var r = sqlite3_prepare_v2(db, query, -1, out var stmt, IntPtr.Zero);
      if (r != SQLite3.Result.OK)
        throw new SQLiteException(r, GetErrorMessage(db));
      return stmt;
    }

    public SQLite3.Result Step(IntPtr stmt) => sqlite3_step(stmt);
    public SQLite3.Result Reset(IntPtr stmt) => sqlite3_reset(stmt);
    public SQLite3.Result Finalize(IntPtr stmt) => sqlite3_finalize(stmt);
    public long LastInsertRowId(IntPtr db) => sqlite3_last_insert_rowid(db);
    /// <summary>
    /// SQLite owns the returned pointer and may reuse it on the next call, so it is copied into a
    /// string at once.
    /// </summary>
    public string GetErrorMessage(IntPtr db) => Marshal.PtrToStringUni(sqlite3_errmsg16(db));
    public int BindParameterIndex(IntPtr stmt, string name) => sqlite3_bind_parameter_index(stmt, name);
    public int BindNull(IntPtr stmt, int index) => sqlite3_bind_null(stmt, index);
    public int BindInt(IntPtr stmt, int index, int val) => sqlite3_bind_int(stmt, index, val);
    public int BindInt64(IntPtr stmt, int index, long val) => sqlite3_bind_int64(stmt, index, val);
    public int BindDouble(IntPtr stmt, int index, double val) => sqlite3_bind_double(stmt, index, val);
    /// <summary>
    /// n is a byte count; -1 reads up to the terminator that LPWStr marshalling adds.
    /// </summary>
    public int BindText(IntPtr stmt, int index, string val, int n, IntPtr free) => sqlite3_bind_text16(stmt, index, val, n, free);
    public int BindBlob(IntPtr stmt, int index, byte[] val, int n, IntPtr free) => sqlite3_bind_blob(stmt, index, val, n, free);
    public int ColumnCount(IntPtr stmt) => sqlite3_column_count(stmt);
    public IntPtr ColumnName16(IntPtr stmt, int index) => sqlite3_column_name16(stmt, index);
    public SQLite3.ColType ColumnType(IntPtr stmt, int index) => sqlite3_column_type(stmt, index);
    public int ColumnInt(IntPtr stmt, int index) => sqlite3_column_int(stmt, index);
    public long ColumnInt64(IntPtr stmt, int index) => sqlite3_column_int64(stmt, index);
    public double ColumnDouble(IntPtr stmt, int index) => sqlite3_column_double(stmt, index);
    /// <summary>
    /// A NULL value gives a null pointer, which PtrToStringUni turns into null.
    /// </summary>
    public string ColumnString(IntPtr stmt, int index) => Marshal.PtrToStringUni(sqlite3_column_text16(stmt, index));

    public byte[] ColumnByteArray(IntPtr stmt, int index)
    {
      // An empty blob may come back as a null pointer, so the copy is skipped at length zero and
      // an empty array is returned.
      var bytes = new byte[sqlite3_column_bytes(stmt, index)];
      if (bytes.Length > 0)
        Marshal.Copy(sqlite3_column_blob(stmt, index), bytes, 0, bytes.Length);
      return bytes;
    }

    /// <summary>
    /// Result codes marshal directly into SQLite3.Result because its values equal the native codes,
    /// e.g. 100 for Row and 101 for Done.
    /// </summary>
    [DllImport(Lib)] static extern SQLite3.Result sqlite3_open([MarshalAs(UnmanagedType.LPUTF8Str)] string filename, out IntPtr db);
    [DllImport(Lib)] static extern SQLite3.Result sqlite3_close_v2(IntPtr db);
    [DllImport(Lib)] static extern SQLite3.Result sqlite3_busy_timeout(IntPtr db, int milliseconds);
    [DllImport(Lib)] static extern int sqlite3_changes(IntPtr db);
    [DllImport(Lib)] static extern SQLite3.Result sqlite3_prepare_v2(IntPtr db, [MarshalAs(UnmanagedType.LPUTF8Str)] string sql, int numBytes, out IntPtr stmt, IntPtr tail);
    [DllImport(Lib)] static extern SQLite3.Result sqlite3_step(IntPtr stmt);
    [DllImport(Lib)] static extern SQLite3.Result sqlite3_reset(IntPtr stmt);
    [DllImport(Lib)] static extern SQLite3.Result sqlite3_finalize(IntPtr stmt);
    [DllImport(Lib)] static extern long sqlite3_last_insert_rowid(IntPtr db);
    [DllImport(Lib)] static extern IntPtr sqlite3_errmsg16(IntPtr db);
    [DllImport(Lib)] static extern int sqlite3_bind_parameter_index(IntPtr stmt, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);
    [DllImport(Lib)] static extern int sqlite3_bind_null(IntPtr stmt, int index);
    [DllImport(Lib)] static extern int sqlite3_bind_int(IntPtr stmt, int index, int val);
    [DllImport(Lib)] static extern int sqlite3_bind_int64(IntPtr stmt, int index, long val);
    [DllImport(Lib)] static extern int sqlite3_bind_double(IntPtr stmt, int index, double val);
    /// <summary>
    /// LPWStr passes UTF-16 with a terminator, which matches the text16 variant.
    /// </summary>
    [DllImport(Lib)] static extern int sqlite3_bind_text16(IntPtr stmt, int index, [MarshalAs(UnmanagedType.LPWStr)] string val, int n, IntPtr free);
    [DllImport(Lib)] static extern int sqlite3_bind_blob(IntPtr stmt, int index, byte[] val, int n, IntPtr free);
    [DllImport(Lib)] static extern int sqlite3_column_count(IntPtr stmt);
    [DllImport(Lib)] static extern IntPtr sqlite3_column_name16(IntPtr stmt, int index);
    [DllImport(Lib)] static extern SQLite3.ColType sqlite3_column_type(IntPtr stmt, int index);
    [DllImport(Lib)] static extern int sqlite3_column_int(IntPtr stmt, int index);
    [DllImport(Lib)] static extern long sqlite3_column_int64(IntPtr stmt, int index);
    [DllImport(Lib)] static extern double sqlite3_column_double(IntPtr stmt, int index);
    [DllImport(Lib)] static extern IntPtr sqlite3_column_text16(IntPtr stmt, int index);
    [DllImport(Lib)] static extern IntPtr sqlite3_column_blob(IntPtr stmt, int index);
    [DllImport(Lib)] static extern int sqlite3_column_bytes(IntPtr stmt, int index);
  }
}
