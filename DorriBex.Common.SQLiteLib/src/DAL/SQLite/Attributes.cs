/*
 * Markers that TableMapping reads to turn a class and its properties into a table and columns;
 * without them the type and property names serve, and the key markers choose what Update and
 * Delete match on and what Insert leaves out.
 */
namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  // The mapping attributes of the data objects; DeviceLib's attributes derive from these.

  [AttributeUsage(AttributeTargets.Class)]
  public class TableNameAttribute : Attribute
  {
    public string TableName { get; }
    public TableNameAttribute(string tableName) { TableName = tableName; }
  }

  [AttributeUsage(AttributeTargets.Property)]
  public class ColumnNameAttribute : Attribute
  {
    public string ColumnName { get; }
    public ColumnNameAttribute(string columnName) { ColumnName = columnName; }
  }

  [AttributeUsage(AttributeTargets.Property)]
  public class PrimaryKeyAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Property)]
  public class AutoIncrementAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Property)]
  public class IgnoreAttribute : Attribute { }
}
