namespace DorriBex.Common.SQLiteLib.Interfaces.Scopes
{
  /// <summary>
  /// A transaction that rolls back when disposed without Commit.
  /// </summary>
  public interface ISQLiteTransactionScope : IDisposable
  {
    void Commit();
  }
}
