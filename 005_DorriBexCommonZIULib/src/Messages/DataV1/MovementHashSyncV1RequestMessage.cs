using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Message to send movement hashs for comparison on image side
    /// </summary>
    [JsonObject("ZIU.HS.MvEReq1")]
    public class MovementHashSyncV1RequestMessage : DeviceSyncRequestMessageBase
    {
        /// <summary>
        /// The instant to begin the hash period
        /// </summary>
        public Instant HashFromInstant { get; set;}
    }
}
