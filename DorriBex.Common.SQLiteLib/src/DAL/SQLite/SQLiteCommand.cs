/*
 * Runs one statement through the connection's native imports and converts values both ways. Run is
 * the single path: it prepares CommandText, binds each argument after ToDb has reduced it to a
 * form Bind handles, steps rows into a callback and finalizes the statement. The three Execute
 * methods differ only in their callback and row limit, and Read reverses ToDb for each target
 * type.
 */
using System.Runtime.InteropServices;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.CommonLib.Interfaces;
using NodaTime;

namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  /// <summary>
  /// One SQL statement with positional (?) arguments. Values are stored as: bool, enum, integers,
  /// DateTime (ticks) and NodaTime Instant/LocalDateTime/LocalDate (Unix ticks, UTC) as INTEGER,
  /// so comparisons and ordering work in SQL; decimal/float/double as REAL; Guid and typed Guids
  /// (IGuidTyped) as TEXT.
  /// </summary>
  public class SQLiteCommand
  {
    /// <summary>
    /// The bound string or array only lives for the duration of the call, so SQLite must keep its
    /// own copy.
    /// </summary>
    static readonly IntPtr Transient = new IntPtr(-1); // SQLITE_TRANSIENT: sqlite copies the value
    readonly SQLiteConnection _connection;
    readonly List<object> _args = new();

    public SQLiteCommand(SQLiteConnection connection)
    {
      _connection = connection;
    }

    public string CommandText { get; set; }

    internal SQLiteCommand(SQLiteConnection connection, string commandText, IEnumerable<object> args) : this(connection)
    {
      CommandText = commandText;
      _args.AddRange(args);
    }

    internal int ExecuteNonQuery()
    {
      // No rows are read; Changes then reports the rows changed by the most recent INSERT, UPDATE
      // or DELETE on the connection.
      Run(stmt => { });
      return _connection.Imports.Changes(_connection.Handle);
    }

    /// <summary>
    /// The first column of the first row; default(T) when there is no row or the value is NULL.
    /// </summary>
    public T ExecuteScalar<T>()
    {
      var value = default(T);
      // A maxRows of 1 stops after the first row; a NULL reads as null and falls back to
      // default(T), e.g. 0 for long.
      Run(stmt => value = (T)(Read(stmt, 0, typeof(T)) ?? default(T)), 1);
      return value;
    }

    internal List<T> ExecuteQuery<T>(TableMapping mapping)
    {
      var rows = new List<T>();
      TableMapping.Column[] columns = null;
      Run(stmt =>
      {
        // Result columns are matched to properties by name once, on the first row, ignoring case;
        // a column with no property maps to null and is skipped.
        columns ??= Enumerable.Range(0, _connection.Imports.ColumnCount(stmt))
          .Select(i => mapping.ByColumnName(Marshal.PtrToStringUni(_connection.Imports.ColumnName16(stmt, i)))).ToArray();
        var row = Activator.CreateInstance<T>();
        for (var i = 0; i < columns.Length; i++)
          columns[i]?.Property.SetValue(row, Read(stmt, i, columns[i].Property.PropertyType));
        (row as IHasExData)?.AfterLoad();
        rows.Add(row);
      });
      return rows;
    }

    void Run(Action<IntPtr> onRow, int maxRows = int.MaxValue)
    {
      var imports = _connection.Imports;
      var rowCount = 0;
      var stmt = imports.Prepare2(_connection.Handle, CommandText);
      if (stmt == IntPtr.Zero)
        return; // only whitespace or comments
      try
      {
        for (var i = 0; i < _args.Count; i++)
          Bind(imports, stmt, i + 1, ToDb(_args[i]));
        SQLite3.Result r;
        // Done ends the loop; any other result than Row (Busy after the timeout, Constraint and so
        // on) is thrown as a SQLiteException, which the connection also logs.
        while (rowCount < maxRows && (r = imports.Step(stmt)) != SQLite3.Result.Done)
        {
          if (r != SQLite3.Result.Row)
            throw _connection.Error(r, CommandText);
          onRow(stmt);
          rowCount++;
        }
      }
      finally
      {
        // Runs on success, on an early stop and on an exception, so no prepared statement outlives
        // the call.
        imports.Finalize(stmt);
      }
    }

    static void Bind(ISQLiteImports imports, IntPtr stmt, int index, object value)
    {
      switch (value)
      {
        case null: imports.BindNull(stmt, index); break;
        case long l: imports.BindInt64(stmt, index, l); break;
        case double d: imports.BindDouble(stmt, index, d); break;
        case string s: imports.BindText(stmt, index, s, -1, Transient); break;
        case byte[] b: imports.BindBlob(stmt, index, b, b.Length, Transient); break;
      }
    }

    /// <summary>
    /// Reduces a value to null, long, double, string or byte[]; e.g. an Instant one second after
    /// the Unix epoch becomes 10,000,000 (100 ns ticks), while DateTime stores Ticks counted from
    /// year 1, so the two do not compare in SQL. Other IConvertible values go through ToInt64.
    /// </summary>
    internal static object ToDb(object value) => value switch
    {
      null or string or byte[] or long or double => value,
      bool b => b ? 1L : 0L,
      Enum e => Convert.ToInt64(e),
      Instant i => i.ToUnixTimeTicks(),
      LocalDateTime l => l.InUtc().ToInstant().ToUnixTimeTicks(),
      LocalDate d => d.AtMidnight().InUtc().ToInstant().ToUnixTimeTicks(),
      DateTime t => t.Ticks,
      Guid g => g.ToString(),
      IGuidTyped g => g.ToGuid().ToString(),
      decimal or float => Convert.ToDouble(value),
      ulong u => (long)u,
      IConvertible c => c.ToInt64(null),
      _ => throw new NotSupportedException($"Cannot store a {value.GetType()} in SQLite")
    };

    object Read(IntPtr stmt, int index, Type type)
    {
      var imports = _connection.Imports;
      // Checked first, so a NULL column yields null whatever the target type, and no converter
      // ever sees it.
      if (imports.ColumnType(stmt, index) == SQLite3.ColType.Null)
        return null;
      type = Nullable.GetUnderlyingType(type) ?? type;
      if (type == typeof(string)) return imports.ColumnString(stmt, index);
      if (type == typeof(byte[])) return imports.ColumnByteArray(stmt, index);
      if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
        return Convert.ChangeType(imports.ColumnDouble(stmt, index), type);
      if (type == typeof(Guid)) return Guid.Parse(imports.ColumnString(stmt, index));
      if (typeof(IGuidTyped).IsAssignableFrom(type))
      {
        var typed = (IGuidTyped)Activator.CreateInstance(type);
        typed.Bind(imports.ColumnString(stmt, index));
        return typed;
      }
      // Every remaining type is stored as INTEGER; LocalDateTime and LocalDate come back through
      // UTC, which undoes ToDb, and DateTime comes back with Kind Unspecified.
      var n = imports.ColumnInt64(stmt, index);
      if (type == typeof(bool)) return n != 0;
      if (type.IsEnum) return Enum.ToObject(type, n);
      if (type == typeof(Instant)) return Instant.FromUnixTimeTicks(n);
      if (type == typeof(LocalDateTime)) return Instant.FromUnixTimeTicks(n).InUtc().LocalDateTime;
      if (type == typeof(LocalDate)) return Instant.FromUnixTimeTicks(n).InUtc().Date;
      if (type == typeof(DateTime)) return new DateTime(n);
      if (type == typeof(ulong)) return (ulong)n;
      return Convert.ChangeType(n, type);
    }
  }
}
