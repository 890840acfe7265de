using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Enumerations;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// A device response message
/// </summary>
[JsonObject("DEV.DeviceResponseMessageBase")]
public abstract class DeviceResponseMessageBase : DeviceMessageBase
{
    /// <summary>
    /// Gets or sets the result of the server operation
    /// </summary>
    public DeviceResponseResultEnum Result { get; set; }
}
