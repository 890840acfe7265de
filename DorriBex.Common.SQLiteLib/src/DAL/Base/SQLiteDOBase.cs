using DorriBex.Common.SQLiteLib.DAL.SQLite;

namespace DorriBex.Common.SQLiteLib.DAL.Base
{
  /// <summary>
  /// Base of the data objects: Identity stands for the primary key, and an object whose key is not
  /// yet set (0) has not been inserted.
  /// </summary>
  public abstract class SQLiteDOBase
  {
    [Ignore]
    public abstract long Identity { get; set; }

    public bool IsNew => Identity <= 0;
  }
}
