using Newtonsoft.Json;

namespace DorriBex.Common.Device.TransportLib.Messages.Base;

/// <summary>
/// A device synchronisation response message base
/// </summary>
[JsonObject("DEV.DeviceSyncResponseMessageBase")]
public abstract class DeviceSyncResponseMessageBase : DataPushResponseMessageBase
{
   
}
