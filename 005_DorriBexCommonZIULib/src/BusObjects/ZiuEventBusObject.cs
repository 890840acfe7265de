using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// BO to send Ziu events to importer
    /// </summary>
    [JsonObject("ZIU.EventBO")]
    public class ZiuEventBusObject : IotBusObjectBase
    {
        /// <summary>
        /// The Instant of the event
        /// </summary>
        public Instant Instant { get; set; }

        /// <summary>
        /// The type 
        /// </summary>
        public ZiuEventEnum EventType { get; set; } = ZiuEventEnum.Unknown;

        /// <summary>
        /// Info
        /// </summary>
        public string Data { get; set; } = "";

        /// <summary>
        /// Zip Device Id the event is related to (if any)
        /// </summary>
        public long? DorriBexId { get; set; } = null;
    }
}
