using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.Device.TransportLib.BusObjects;

/// <summary>
///     Object to reboot provisioned device
/// </summary>
[JsonObject("DEV.RebootBO")]
public class RebootBusObject : IotBusObjectBase
{

}
