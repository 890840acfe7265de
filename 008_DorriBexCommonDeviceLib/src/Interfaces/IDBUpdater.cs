/*
 * Contract to initialise the database and to update it from an assembly plus a prefix.
 */
using System.Reflection;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IDBUpdater
  {
    bool Initialise();
    bool Update(Assembly assembly, string prefix);
  }
}
