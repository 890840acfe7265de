using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Messages;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Message Describing Settings
    /// </summary>
    [JsonObject("ZIU.SetSyncRes1")]
    public class SettingSyncV1ResponseMessage : DeviceSyncResponseMessageBase
    {
        /// <summary>
        /// The settings to be synced to the server
        /// </summary>
        public List<SettingSyncDetail> Settings { get; set; } = new List<SettingSyncDetail>(); 
    }
}
