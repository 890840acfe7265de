using Newtonsoft.Json;
using NodaTime;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// A data push response message base
/// </summary>
[JsonObject("DEV.DataPushResponseMessageBase")]
public abstract class DataPushResponseMessageBase : DeviceResponseMessageBase
{

    /// <summary>
    /// Gets or sets whether there is more data to come
    /// </summary>
    public bool MoreData { get; set; }

    /// <summary>
    /// Gets or sets the remote calculated current date time
    /// </summary>
    public Instant? Instant { get; set; }

    /// <summary>
    /// Gets or sets whether we are provisoned at the other side
    /// </summary>
    public bool Provisioned { get; set; }
}
