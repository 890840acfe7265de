/*
 * Runs BEGIN when built and COMMIT on Commit; disposing without a completed Commit runs ROLLBACK,
 * while Dispose after Commit, or a second Dispose, sends nothing.
 */
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Interfaces.Scopes;

namespace DorriBex.Common.SQLiteLib.Scopes
{
  public class SQLiteTransactionScope : ISQLiteTransactionScope
  {
    readonly SQLiteConnection _connection;
    bool _finished;

    public SQLiteTransactionScope(SQLiteConnection connection)
    {
      _connection = connection;
      _connection.Execute("BEGIN");
    }

    public void Commit()
    {
      _connection.Execute("COMMIT");
      _finished = true;
    }

    public void Dispose()
    {
      if (!_finished)
        _connection.Execute("ROLLBACK");
      _finished = true;
    }
  }
}
