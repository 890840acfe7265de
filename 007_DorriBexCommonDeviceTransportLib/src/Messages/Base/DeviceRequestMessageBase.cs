using Newtonsoft.Json;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// A device request message
/// </summary>
[JsonObject("DEV.DeviceRequestMessageBase")]
public abstract class DeviceRequestMessageBase : DeviceMessageBase
{
}
