using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.Zdu.Interfaces;

/// <summary>
/// Monitoring cron schedules, kept in the settings table.
/// </summary>
public interface IMonitoringConfig : IMonitoringConfigBase
{
}
