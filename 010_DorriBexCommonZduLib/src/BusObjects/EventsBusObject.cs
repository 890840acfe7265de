/*
 * Batches EventBusObject items into one bus message; Items starts as an empty list.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.EventsBO")]
public class EventsBusObject : IotBusObjectBase
{
    public List<EventBusObject> Items { get; set; } = [];
}
