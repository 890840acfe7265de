/*
 * Carries one temperature sample over the bus: Cpu and Gpu readings as non-nullable decimals, plus
 * their instant.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.TempMonBO")]
public class TemperatureMonitoringBusObject : IotBusObjectBase
{
    public decimal Cpu { get; set; }

    public decimal Gpu { get; set; }

    public Instant Instant { get; set; }
}
