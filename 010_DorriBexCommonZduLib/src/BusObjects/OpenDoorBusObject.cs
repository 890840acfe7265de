/*
 * Adds no members to IotBusObjectBase, so only its type sets it apart.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.OpenDoorBO")]
public class OpenDoorBusObject : IotBusObjectBase
{
}
