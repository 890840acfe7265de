using Newtonsoft.Json;
using System;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// Device synchronisation base message
/// </summary>
[JsonObject("DEV.DeviceSyncMessageBase")]
public abstract class DeviceSyncMessageBase : DeviceMessageBase
{
    /// <summary>
    /// Gets or sets the guid of the object to be synchronised
    /// </summary>
    public Guid Guid { get; set; }

    /// <summary>
    /// Gets or sets the synchronisation level of the object
    /// </summary>
    public ulong SyncLevel { get; set; }

    /// <summary>
    /// Gets or sets whether the synchronised object was deleted
    /// </summary>
    public bool Deleted { get; set; }
}
