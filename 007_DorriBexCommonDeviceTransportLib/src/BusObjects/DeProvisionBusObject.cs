using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.Device.TransportLib.BusObjects;

/// <summary>
/// Bus object to de-provison client
/// </summary>
[JsonObject("DEV.DeProvisionBO")]
public class DeProvisionBusObject : IotBusObjectBase
{

}
