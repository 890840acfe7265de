namespace DorriBex.Common.SQLiteLib.DAL.Interfaces
{
  /// <summary>
  /// A row that is flagged Deleted rather than removed.
  /// </summary>
  public interface ISoftDelete
  {
    bool Deleted { get; set; }
  }
}
