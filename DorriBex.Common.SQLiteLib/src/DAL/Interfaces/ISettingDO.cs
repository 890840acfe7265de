/*
 * Name and text value of one stored setting row.
 */
namespace DorriBex.Common.SQLiteLib.DAL.Interfaces
{
  public interface ISettingDO
  {
    string Name { get; set; }
    string Value { get; set; }
  }
}
