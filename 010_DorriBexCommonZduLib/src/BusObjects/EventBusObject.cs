/*
 * Carries one event over the bus: its instant, its ZduEventEnum kind, a free-form Data string, and
 * a DorriBexId that may be null.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.EventBO")]
public class EventBusObject : IotBusObjectBase
{
    public Instant Instant { get; set; }

    public ZduEventEnum EventType { get; set; }

    public string Data { get; set; } = "";

    public long? DorriBexId { get; set; }
}
