using NodaTime;
using Newtonsoft.Json;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// A device message base used to start a connection with a server or a device
/// </summary>
[JsonObject("DEV.DataPushRequestMessageBase")]
public abstract class DataPushRequestMessageBase : DeviceRequestMessageBase
{
    /// <summary>
    /// Gets or sets the instant
    /// </summary>
    public Instant Instant { get; set; }

    /// <summary>
    /// Gets or sets the device version number
    /// </summary>
    public long DeviceVersionNumber { get; set; }
}
