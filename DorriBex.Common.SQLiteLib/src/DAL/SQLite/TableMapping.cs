using System.Collections.Concurrent;
using System.Reflection;

namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  /// <summary>
  /// The table and columns of a data object type: every readable and writable property not marked
  /// Ignore (a non-public one only when it carries ColumnName), named by ColumnName or its own name.
  /// </summary>
  internal class TableMapping
  {
    static readonly ConcurrentDictionary<Type, TableMapping> _mappings = new();

    public static TableMapping For(Type type) => _mappings.GetOrAdd(type, t => new TableMapping(t));

    public record Column(string Name, PropertyInfo Property, bool IsAutoIncrement);

    public string TableName { get; }
    public Column[] Columns { get; }
    public Column PrimaryKey { get; }

    TableMapping(Type type)
    {
      TableName = type.GetCustomAttribute<TableNameAttribute>()?.TableName ?? type.Name;
      var columns = new List<Column>();
      foreach (var p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
      {
        var name = p.GetCustomAttribute<ColumnNameAttribute>()?.ColumnName;
        if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || Attribute.IsDefined(p, typeof(IgnoreAttribute), true)
            || (name == null && !p.GetMethod.IsPublic))
          continue;
        var column = new Column(name ?? p.Name, p, p.IsDefined(typeof(AutoIncrementAttribute), true));
        columns.Add(column);
        if (p.IsDefined(typeof(PrimaryKeyAttribute), true))
          PrimaryKey = column;
      }
      Columns = columns.ToArray();
    }

    public Column ByColumnName(string name) => Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// The column of a property used in a query; the data objects' Identity stands for the key.
    /// </summary>
    public Column ByMember(string member) =>
      Columns.FirstOrDefault(c => c.Property.Name == member)
      ?? (member == nameof(Base.SQLiteDOBase.Identity) ? PrimaryKey : null)
      ?? throw new NotSupportedException($"{member} is not a column of {TableName}");
  }
}
