/*
 * Carries the native result code with SQLite's message, e.g. Constraint or Busy.
 */
namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  public class SQLiteException : Exception
  {
    public SQLite3.Result Result { get; }

    public SQLiteException(SQLite3.Result result, string message) : base(message)
    {
      Result = result;
    }
  }
}
