using NodaTime;
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.Device.TransportLib.BusObjects;

/// <summary>
/// Bus object of the type which monitors device's disk and memory usage
/// </summary>
[JsonObject("DEV.SysMonBO")]
public class SystemMonitoringBusObject : IotBusObjectBase
{
    /// <summary>
    /// Gets or sets the disk space remaining in percentage
    /// </summary>
    public long Disk { get; set; }

    /// <summary>
    /// Gets or sets the memory used in percentage
    /// </summary>
    public long Mem { get; set; }

    /// <summary>
    /// Gets or sets the time that the data was measured
    /// </summary>
    public Instant Instant { get; set; }
}
