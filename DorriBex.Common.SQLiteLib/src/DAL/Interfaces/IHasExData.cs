namespace DorriBex.Common.SQLiteLib.DAL.Interfaces
{
  /// <summary>
  /// Hooks the connection runs around persistence: BeforeSave before each insert or update,
  /// AfterLoad after a row is read.
  /// </summary>
  public interface IHasExData
  {
    void BeforeSave();
    void AfterLoad();
  }
}
