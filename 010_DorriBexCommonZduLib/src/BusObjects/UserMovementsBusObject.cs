/*
 * Batches UserMovementBusObject items into one bus message; Items starts as an empty list.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.UsrMovsBO")]
public class UserMovementsBusObject : IotBusObjectBase
{
    public List<UserMovementBusObject> Items { get; set; } = [];
}
