/*
 * Opens one native database handle and builds the INSERT, UPDATE and DELETE statements for mapped
 * objects from TableMapping, running them through SQLiteCommand. The imports are captured at
 * construction and used for the handle's whole life. Error is the shared path that turns a native
 * result into a logged SQLiteException, for both the connection and its commands.
 */
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  /// <summary>
  /// An open SQLite database file (created when missing), reached through the registered
  /// SQLite3.Imports. Data objects are mapped by TableMapping; see SQLiteCommand for the stored forms.
  /// </summary>
  public class SQLiteConnection : IDisposable
  {
    readonly ILogger _logger;
    internal ISQLiteImports Imports { get; }
    internal IntPtr Handle { get; private set; }

    public SQLiteConnection(ILogger logger, string databasePath)
    {
      _logger = logger ?? NullLogger.Instance;
      Imports = SQLite3.Imports ?? throw new InvalidOperationException("SQLite3.Init or SQLite3.Register must run before a connection opens");
      // The handle is kept even when Open fails, so Error can read SQLite's message from it.
      var r = Imports.Open(databasePath, out var handle);
      Handle = handle;
      if (r != SQLite3.Result.OK)
        throw Error(r, $"open {databasePath}");
      // A locked database is retried for up to one second before a statement returns Busy.
      Imports.BusyTimeout(Handle, 1000);
    }

    public TableQuery<T> Table<T>() where T : new() => new TableQuery<T>(this, TableMapping.For(typeof(T)));

    public int Execute(string query, params object[] args) => new SQLiteCommand(this, query, args).ExecuteNonQuery();

    /// <summary>
    /// Inserts every column but an auto-increment key, which is then set from the new row id.
    /// </summary>
    public int Insert(object obj)
    {
      (obj as IHasExData)?.BeforeSave();
      var mapping = TableMapping.For(obj.GetType());
      var columns = mapping.Columns.Where(c => !c.IsAutoIncrement).ToArray();
      // E.g. a Setting object gives INSERT INTO "Setting" ("S_Name", "S_Value") VALUES (?, ?);
      // BeforeSave has already run, so its changes are stored.
      var count = Execute($"INSERT INTO \"{mapping.TableName}\" ({string.Join(", ", columns.Select(c => $"\"{c.Name}\""))}) VALUES ({string.Join(", ", columns.Select(c => "?"))})",
        columns.Select(c => c.Property.GetValue(obj)).ToArray());
      if (mapping.PrimaryKey is { IsAutoIncrement: true } key)
        key.Property.SetValue(obj, Convert.ChangeType(Imports.LastInsertRowId(Handle), key.Property.PropertyType));
      return count;
    }

    public int Update(object obj)
    {
      (obj as IHasExData)?.BeforeSave();
      var mapping = TableMapping.For(obj.GetType());
      var key = KeyOf(mapping);
      var columns = mapping.Columns.Where(c => c != key).ToArray();
      // The arguments follow the SET columns, then the key for WHERE; zero is returned when no row
      // has that key.
      return Execute($"UPDATE \"{mapping.TableName}\" SET {string.Join(", ", columns.Select(c => $"\"{c.Name}\" = ?"))} WHERE \"{key.Name}\" = ?",
        columns.Append(key).Select(c => c.Property.GetValue(obj)).ToArray());
    }

    public int Delete(object obj)
    {
      var mapping = TableMapping.For(obj.GetType());
      var key = KeyOf(mapping);
      return Execute($"DELETE FROM \"{mapping.TableName}\" WHERE \"{key.Name}\" = ?", key.Property.GetValue(obj));
    }

    public void Close()
    {
      if (Handle != IntPtr.Zero)
        Imports.Close(Handle);
      // Zeroing the handle makes a second Close or Dispose do nothing.
      Handle = IntPtr.Zero;
    }

    public void Dispose() => Close();

    static TableMapping.Column KeyOf(TableMapping mapping) =>
      mapping.PrimaryKey ?? throw new NotSupportedException($"{mapping.TableName} has no PrimaryKey");

    internal SQLiteException Error(SQLite3.Result result, string sql)
    {
      var message = Handle == IntPtr.Zero ? result.ToString() : Imports.GetErrorMessage(Handle);
      _logger.LogError("SQLite {Result}: {Message} in {Sql}", result, message, sql);
      return new SQLiteException(result, message);
    }
  }
}
