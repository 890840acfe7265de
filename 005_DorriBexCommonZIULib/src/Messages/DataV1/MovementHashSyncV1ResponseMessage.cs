using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Messages;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Response Message containing movement identification information for comparison
    /// </summary>
    [JsonObject("ZIU.HS.MvRes1")]
    public class MovementHashSyncV1ResponseMessage : DeviceSyncResponseMessageBase
    {
        /// <summary>
        /// The list of packets
        /// </summary>
        public List<ObjectHashSyncDetail> Items { get; set; } = new List<ObjectHashSyncDetail>();
    }
}
