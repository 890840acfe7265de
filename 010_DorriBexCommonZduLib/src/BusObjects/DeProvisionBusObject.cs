/*
 * Declares no members of its own beyond what IotBusObjectBase provides.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZduLib.BusObjects;

[JsonObject("Zdu.DeProvisionBO")]
public class DeProvisionBusObject : IotBusObjectBase
{
}
