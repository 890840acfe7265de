/*
 * Carries one column monitoring reading over the IoT bus: a decimal Col7 value, a beacon string, a
 * beacon count and its instant.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zduc.ColMonBO")]
public class ColumnMonitoringBusObject : IotBusObjectBase
{
    public decimal Col7 { get; set; }

    public string Beacons { get; set; } = "";

    public Instant Instant { get; set; }

    public long BeaconCount { get; set; }
}
