using Newtonsoft.Json;
using System.Collections.Generic;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Messages;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Response Message containing intercom statistic identification information for comparison
    /// </summary>
    [JsonObject("ZIU.HS.ICSRes1")]
    public class IntercomStatisticHashSyncV1ResponseMessage : DeviceSyncResponseMessageBase
    {
        /// <summary>
        /// The list of packets
        /// </summary>
        public List<ObjectHashSyncDetail> Items { get; set; } = new List<ObjectHashSyncDetail>();
    }
}
