using System.Reflection;

namespace DorriBex.Common.SQLiteLib.Interfaces
{
  public interface ISQLiteUpdater
  {
    /// <summary>
    /// Runs the assembly's embedded scripts whose names start with resourcePrefix, in ordinal name
    /// order; script n is version n, recorded in DBVersion, so each runs once. Creates the database
    /// file and DBVersion table when missing.
    /// </summary>
    void Update(Assembly assembly, string resourcePrefix);
  }
}
