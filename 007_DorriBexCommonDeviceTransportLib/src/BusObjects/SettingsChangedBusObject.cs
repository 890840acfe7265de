using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.Device.TransportLib.BusObjects;

/// <summary>
///     Bus object to trigger data changed for [DEV.SetDataChgBO] 
/// </summary>
[JsonObject("DEV.SetDataChgBO")]
public class SettingsChangedBusObject : IotBusObjectBase
{

}
