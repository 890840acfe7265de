using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Message Describing an Event (time based records)
    /// </summary>
    [JsonObject("ZIU.DEvtMsg")]
    public class EventDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// The event code
        /// </summary>
        public string Code { get; set; } = "";

        /// <summary>
        /// The facility code
        /// </summary>
        public string Facility { get; set; } = "";

        /// <summary>
        /// The device code
        /// </summary>
        public string Device { get; set; } = "";

        /// <summary>
        /// The time of the event in UTC time
        /// </summary>
        public Instant Instant { get; set; }

        /// <summary>
        /// The time of the event adjusted to the facilities zone
        /// </summary>
        public LocalDateTime LocalDateTime { get; set; }

        /// <summary>
        /// The UTC time that this record was captured on server
        /// </summary>
        public Instant ImportInstant { get; set; }

        /// <summary>
        /// Distill event details from various formats into something consistent
        /// </summary>
        public string? Details { get; set; } = null;

        /// <summary>
        /// A hash comprising a selection of properties (see ZIUDevProvisioned HashString())
        /// This represents the unique id of the record.
        /// </summary>
        public string Hash { get; set; } = "";

        /// <summary>
        /// The provider device event type
        /// </summary>
        public string NativeType { get; set; } = "";

    }
}
