namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  /// <summary>
  /// The native SQLite codes and the imports every connection uses to reach the native library.
  /// Not static so DeviceLib's SQLite3 can derive from it and share the enums and the registration.
  /// </summary>
  public class SQLite3
  {
    public enum Result
    {
      OK = 0, Error = 1, Internal = 2, Perm = 3, Abort = 4, Busy = 5, Locked = 6, NoMem = 7, ReadOnly = 8,
      Interrupt = 9, IOError = 10, Corrupt = 11, NotFound = 12, Full = 13, CannotOpen = 14, LockErr = 15,
      Empty = 16, SchemaChngd = 17, TooBig = 18, Constraint = 19, Mismatch = 20, Misuse = 21,
      NotImplementedLFS = 22, AccessDenied = 23, Format = 24, Range = 25, NonDBFile = 26, Row = 100, Done = 101
    }

    public enum ColType
    {
      Integer = 1, Float = 2, Text = 3, Blob = 4, Null = 5
    }

    protected SQLite3() { }

    /// <summary>
    /// The imports new connections open with; a connection keeps the ones it was opened with.
    /// </summary>
    public static ISQLiteImports Imports { get; private set; }

    public static void Register(ISQLiteImports imports)
    {
      Imports = imports;
    }

    /// <summary>
    /// Makes SQLite usable before the platform registers its own imports: registers the default
    /// (bundled e_sqlite3) imports when none are registered yet.
    /// </summary>
    public static void Init()
    {
      if (Imports == null)
        Register(new SQLiteImports());
    }
  }
}
