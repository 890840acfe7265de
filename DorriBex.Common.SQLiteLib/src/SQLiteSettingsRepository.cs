/*
 * Stores typed settings as invariant-culture text in the Setting table, keyed by name. Value_Get
 * and Value_Set convert through the type's TypeConverter and delegate to Setting_Get and
 * Setting_Set, which open a connection per call and find the row by S_Name.
 */
using System.ComponentModel;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.Interfaces;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Interfaces;
using Microsoft.Extensions.Logging;

namespace DorriBex.Common.SQLiteLib
{
  /// <summary>
  /// Settings in the app's Setting table. Each call opens its own connection, so the repository
  /// can be a singleton and keeps working when the app deletes and recreates the database file.
  /// </summary>
  public class SQLiteSettingsRepository : ISQLiteSettingsRepository, ISQLiteRepositoryBase
  {
    readonly ILogger<SQLiteSettingsRepository> _logger;
    readonly ISQLiteConfiguration _config;

    public SQLiteSettingsRepository(ILogger<SQLiteSettingsRepository> logger, ISQLiteConfiguration config)
    {
      _logger = logger;
      _config = config;
    }

    public T Value_Get<T>(string key, T defaultValue)
    {
      var value = Setting_Get(key)?.Value;
      // E.g. Value_Set("Retries", 3) stores "3" and Value_Get("Retries", 0) returns 3; a missing
      // row or a NULL value gives defaultValue.
      return value == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
    }

    public void Value_Set<T>(string key, T value) =>
      Setting_Set(key, TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value));

    public ISettingDO Setting_Get(string name)
    {
      using var db = new SQLiteConnection(_logger, _config.DBFileName);
      return db.Table<SettingDO>().FirstOrDefault(x => x.Name == name);
    }

    public bool Setting_Set(string name, string value)
    {
      using var db = new SQLiteConnection(_logger, _config.DBFileName);
      // Read and write share one connection: a row that is found keeps its SettingId and is
      // updated, while a new one has SettingId 0 and is inserted.
      var setting = db.Table<SettingDO>().FirstOrDefault(x => x.Name == name) ?? new SettingDO { Name = name };
      setting.Value = value;
      if (setting.IsNew)
        db.Insert(setting);
      else
        db.Update(setting);
      // Always true; a failed write throws instead.
      return true;
    }

    [TableName("Setting")]
    class SettingDO : SQLiteDOBase, ISettingDO
    {
      /// <summary>
      /// Identity forwards to SettingId and is ignored so that the key is not mapped twice.
      /// </summary>
      [Ignore]
      public override long Identity { get => SettingId; set => SettingId = value; }
      [PrimaryKey, AutoIncrement, ColumnName("SettingId")]
      public long SettingId { get; set; }
      [ColumnName("S_Name")]
      public string Name { get; set; }
      [ColumnName("S_Value")]
      public string Value { get; set; }
    }
  }
}
