using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.Device.TransportLib.BusObjects;

/// <summary>
/// Bus object for a status request to a provisioned device
/// </summary>
[JsonObject("DEV.RequestStatusBO")]
public class StatusRequestBusObject : IotBusObjectBase
{

}
