using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages.DataV1
{
    /// <summary>
    /// Description of an object Hash
    /// </summary>
    [JsonObject("ZIU.OHSync")]
    public class ObjectHashSyncDetail : DeviceMessageBase
    {
        /// <summary>
        /// The hash identifyig the record
        /// </summary>
        public string Hash { get; set; } = "";

        /// <summary>
        /// The UTC instant of the Object
        /// </summary>
        public Instant Instant { get; set; }

        /// <summary>
        /// The level of synchronization for this record
        /// </summary>
        public ulong SyncLevel { get; set; } = 0;
    }
}
