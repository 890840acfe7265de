/*
 * Declares no members of its own; only its type sets it apart.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.RebootBO")]
public class RebootBusObject : IotBusObjectBase
{
}
