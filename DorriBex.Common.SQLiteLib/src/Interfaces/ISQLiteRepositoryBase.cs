using DorriBex.Common.SQLiteLib.DAL.Interfaces;

namespace DorriBex.Common.SQLiteLib.Interfaces
{
  /// <summary>
  /// Row access to the Setting table (S_Name, S_Value).
  /// </summary>
  public interface ISQLiteRepositoryBase
  {
    bool Setting_Set(string name, string value);
    /// <summary>
    /// Null when no setting has the name.
    /// </summary>
    ISettingDO Setting_Get(string name);
  }
}
