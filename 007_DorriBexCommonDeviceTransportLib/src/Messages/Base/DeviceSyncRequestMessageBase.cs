using Newtonsoft.Json;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// Device synchronisation request message base
/// </summary>
[JsonObject("DEV.DeviceSyncRequestMessageBase")]
public abstract class DeviceSyncRequestMessageBase : DataPushRequestMessageBase
{
    /// <summary>
    /// Gets or sets the currently highest synchronisation level
    /// </summary>
    public ulong SyncLevel { get; set; }
}
