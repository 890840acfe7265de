/*
 * Settings read by the app: interface code, hosts, temp path, maintenance cron and sync limits,
 * plus the inherited config contracts.
 */
using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface IAppSettings : IDBUpdaterConfig, ILogConfig, IVersionInfo, IProxyConfig
    {
        ushort InterfaceCode { get; }
        string CloudHost { get; }
        string LogHost { get; }
        string TmpPath { get; set; }
        string MaintenanceCron { get; }
        int SyncMaxObjectCount { get; }
        int SyncMaxObjectLengthKB { get; }
    }
}
