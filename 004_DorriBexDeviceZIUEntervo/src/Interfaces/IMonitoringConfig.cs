using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    /// <summary>
    /// Monitoring crons of this program, kept in the settings table.
    /// </summary>
    public interface IMonitoringConfig : IMonitoringConfigBase
    {
    }
}
