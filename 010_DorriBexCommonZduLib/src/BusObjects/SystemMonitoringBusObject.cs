/*
 * Carries one system monitoring sample over the bus: 64-bit Disk and Mem values and the instant
 * they belong to.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.SysMonBO")]
public class SystemMonitoringBusObject : IotBusObjectBase
{
    public long Disk { get; set; }

    public long Mem { get; set; }

    public Instant Instant { get; set; }
}
