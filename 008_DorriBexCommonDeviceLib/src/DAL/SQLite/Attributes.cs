/*
 * Each class adds nothing to its SQLiteLib base. The constructors pass the table or column name
 * straight through, and the marker attributes declare no members of their own.
 */
namespace DorriBex.Common.DeviceLib.DAL.SQLite
{
  // DeviceLib's names for SQLiteLib's mapping attributes.

  public class TableNameAttribute : DorriBex.Common.SQLiteLib.DAL.SQLite.TableNameAttribute
  {
    public TableNameAttribute(string tableName) : base(tableName) { }
  }

  public class ColumnNameAttribute : DorriBex.Common.SQLiteLib.DAL.SQLite.ColumnNameAttribute
  {
    public ColumnNameAttribute(string columnName) : base(columnName) { }
  }

  public class PrimaryKeyAttribute : DorriBex.Common.SQLiteLib.DAL.SQLite.PrimaryKeyAttribute { }

  public class AutoIncrementAttribute : DorriBex.Common.SQLiteLib.DAL.SQLite.AutoIncrementAttribute { }

  public class IgnoreAttribute : DorriBex.Common.SQLiteLib.DAL.SQLite.IgnoreAttribute { }
}
