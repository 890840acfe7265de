/*
 * Supplies the database file path that every connection opens.
 */
namespace DorriBex.Common.SQLiteLib.Interfaces
{
  public interface ISQLiteConfiguration
  {
    string DBFileName { get; }
  }
}
