namespace DorriBex.Common.SQLiteLib.Interfaces
{
  /// <summary>
  /// Typed settings kept as text in the Setting table, converted by the type's TypeConverter
  /// (numbers, bool, Guid, enums, NodaTime types, typed Guids).
  /// </summary>
  public interface ISQLiteSettingsRepository
  {
    /// <summary>
    /// defaultValue when the key is not stored (or stored as NULL).
    /// </summary>
    T Value_Get<T>(string key, T defaultValue);
    void Value_Set<T>(string key, T value);
  }
}
