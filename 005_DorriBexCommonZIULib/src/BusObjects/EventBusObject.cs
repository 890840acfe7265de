/*
 * Bus object for one event: when it happened, its event type, an optional id and a free-form
 * string payload.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.BusObjects
{
    [JsonObject("ZIU.EventBO")]
    public class EventBusObject : IotBusObjectBase
    {
        public Instant Instant { get; set; }
        public ZIUEventEnum EventType { get; set; }

        
        /// <summary>
        /// Nullable, so an event may carry no id.
        /// </summary>
        public long? DorriBexId { get; set; }
        public string Data { get; set; }
    }
}
