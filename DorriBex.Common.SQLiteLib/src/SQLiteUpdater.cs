/*
 * Brings a SQLite database file up to date from SQL scripts embedded in an assembly. Update lists
 * the resources under a prefix, reads the highest version in DBVersion, and applies each later
 * script on one connection inside its own SQLiteTransactionScope. Statements cuts a script into
 * single statements, each run with Execute before the version row is inserted and the scope
 * committed.
 */
using System.Reflection;
using System.Text;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.Common.SQLiteLib.Scopes;
using Microsoft.Extensions.Logging;

namespace DorriBex.Common.SQLiteLib
{
  /// <summary>
  /// Applies embedded SQL scripts in order, each with its DBVersion row in one transaction, so a
  /// failing script leaves no trace and is tried again on the next update.
  /// </summary>
  public class SQLiteUpdater : ISQLiteUpdater
  {
    readonly ILogger<SQLiteUpdater> _logger;
    readonly ISQLiteConfiguration _config;

    public SQLiteUpdater(ILogger<SQLiteUpdater> logger, ISQLiteConfiguration config)
    {
      _logger = logger;
      _config = config;
    }

    public void Update(Assembly assembly, string resourcePrefix)
    {
      // Sorted by ordinal name, a script's 1-based place in this list is its version, so a new
      // script must sort after all existing ones.
      var scripts = assembly.GetManifestResourceNames()
        .Where(n => n.StartsWith(resourcePrefix, StringComparison.Ordinal))
        .OrderBy(n => n, StringComparer.Ordinal).ToList();
      using var db = new SQLiteConnection(_logger, _config.DBFileName);
      db.Execute("CREATE TABLE IF NOT EXISTS [DBVersion] ([DBVersionId] INTEGER PRIMARY KEY AUTOINCREMENT, [DBV_Number] INTEGER, [DBV_AppVersion] TEXT, [DBV_Timestamp] INTEGER)");
      var version = new SQLiteCommand(db) { CommandText = "SELECT MAX(DBV_Number) FROM [DBVersion]" }.ExecuteScalar<long>();
      // Example: five scripts and a recorded maximum of 3 apply the fourth and fifth as versions 4
      // and 5; a maximum at or above the count applies nothing.
      for (var number = version + 1; number <= scripts.Count; number++)
      {
        var name = scripts[(int)number - 1];
        _logger.LogInformation("Applying database script {Script} as version {Version}", name, number);
        string script;
        using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
          script = reader.ReadToEnd();
        // Declared inside the loop, so each script gets its own BEGIN; an exception before Commit
        // rolls back only that script and ends the update, with earlier versions kept.
        using var transaction = new SQLiteTransactionScope(db);
        foreach (var statement in Statements(script))
          db.Execute(statement);
        db.Execute("INSERT INTO [DBVersion] (DBV_Number, DBV_AppVersion, DBV_Timestamp) VALUES (?, ?, ?)",
          number, assembly.GetName().Version?.ToString(), DateTime.UtcNow);
        transaction.Commit();
      }
    }

    /// <summary>
    /// Splits a script at the semicolons outside quotes and -- comments (one native prepare runs
    /// one statement).
    /// </summary>
    static IEnumerable<string> Statements(string script)
    {
      var statement = new StringBuilder();
      var quote = '\0';
      var comment = false;
      for (var i = 0; i < script.Length; i++)
      {
        var c = script[i];
        if (comment)
          comment = c != '\n';
        else if (quote != '\0')
          quote = c == quote ? '\0' : quote;
        else if (c is '\'' or '"' or '`')
          quote = c;
        else if (c == '-' && i + 1 < script.Length && script[i + 1] == '-')
          comment = true;
        else if (c == ';')
        {
          yield return statement.ToString();
          statement.Clear();
          continue;
        }
        statement.Append(c);
      }
      yield return statement.ToString();
    }
  }
}
