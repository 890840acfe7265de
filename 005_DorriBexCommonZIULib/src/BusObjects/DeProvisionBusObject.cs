/*
 * Empty bus message type with a Json.NET id; carries only inherited members.
 */
using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    [JsonObject("ZIU.DeProvisionBO")]
    public class DeProvisionBusObject : IotBusObjectBase
    {
    }
}
