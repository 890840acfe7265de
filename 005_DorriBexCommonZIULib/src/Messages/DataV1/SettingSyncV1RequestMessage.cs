using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Message Requesting Settings
    /// </summary>
    [JsonObject("ZIU.SetSyncReq1")]
    public class SettingSyncV1RequestMessage : DeviceSyncRequestMessageBase
    {

    }
}
