using Newtonsoft.Json;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// Base class for all messages between a host device and a supervised device
/// </summary>
[JsonObject("DEV.DeviceMessageBase")]
public abstract class DeviceMessageBase
{
}
