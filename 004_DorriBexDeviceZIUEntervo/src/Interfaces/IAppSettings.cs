/*
 * Combines database, logging, version and proxy configuration with read-only site and interface
 * codes, hosts, temp path, maintenance cron and sync object count and size limits.
 */
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.ZIULib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IAppSettings : IDBUpdaterConfig, ILogConfig, IVersionInfo, IProxyConfig
    {
        uint SiteCode { get; }
        ushort InterfaceCode { get; }
        string CloudHost { get; }
        string LogHost { get; }
        string TmpPath { get; }
        string MaintenanceCron { get; }
        int SyncMaxObjectCount { get; }
        int SyncMaxObjectLengthKB { get; }
    }
}
