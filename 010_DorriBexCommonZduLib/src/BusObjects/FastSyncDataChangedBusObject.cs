/*
 * Declares no members of its own, so only its type sets it apart.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.FastDataChgBO")]
public class FastSyncDataChangedBusObject : IotBusObjectBase
{
}
