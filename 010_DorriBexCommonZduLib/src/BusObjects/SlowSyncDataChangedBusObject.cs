/*
 * Adds no members to IotBusObjectBase; only its type sets it apart.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.SlowDataChgBO")]
public class SlowSyncDataChangedBusObject : IotBusObjectBase
{
}
