/*
 * Gives read-only access to the DBFile string that an implementer supplies as updater
 * configuration.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
    public interface IDBUpdaterConfig
    {
        string DBFile { get; }
    }
}
