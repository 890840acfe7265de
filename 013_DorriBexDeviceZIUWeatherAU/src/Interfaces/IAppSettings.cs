/*
 * Read-only view of the app configuration, joined with the DB updater and log config contracts.
 * AppSettings implements it and adds the setters.
 */
using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IAppSettings : IDBUpdaterConfig, ILogConfig
    {
        uint SiteCode { get; }
        ushort InterfaceCode { get; }
        string CloudHost { get; }
        string LogHost { get; }
        string HardwareVersion { get; }
        string ProxyUri { get; }
        long AppVersionLong { get; }
    }
}
