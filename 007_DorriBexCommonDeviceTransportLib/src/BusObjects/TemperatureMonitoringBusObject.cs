using NodaTime;
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.Device.TransportLib.BusObjects;

/// <summary>
/// Bus object of the type which monitors device's temperature
/// </summary>
[JsonObject("DEV.TempMonBO")]
public class TemperatureMonitoringBusObject : IotBusObjectBase
{
    /// <summary>
    /// Gets or sets the temperature of the CPU
    /// </summary>
    public decimal Cpu { get; set; }

    /// <summary>
    /// Gets or sets the temperature of the GPU
    /// </summary>
    public decimal Gpu { get; set; }

    /// <summary>
    /// Gets or sets the time that the data was measured
    /// </summary>
    public Instant Instant { get; set; }
}
