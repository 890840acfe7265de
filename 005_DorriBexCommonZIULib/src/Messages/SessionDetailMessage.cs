using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Message describing a Session
    /// </summary>
    [JsonObject("ZIU.SesMsg")]
    public class SessionDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// The facility code
        /// </summary>
        public string Facility { get; set; } = "";

        /// <summary>
        /// The time of the entry in utc time
        /// </summary>
        public Instant EntryInstant { get; set; }

        /// <summary>
        /// The time of the entry adjusted to the facilities zone
        /// </summary>
        public LocalDateTime EntryLocalDateTime { get; set; }

        /// <summary>
        /// The time of the exit in utc time
        /// </summary>
        public Instant ExitInstant { get; set; }

        /// <summary>
        /// The time of the exit adjusted to the facilities zone
        /// </summary>
        public LocalDateTime ExitLocalDateTime { get; set; }

        /// <summary>
        /// The UTC time that this record was captured on server
        /// </summary>
        public Instant ImportInstant { get; set; }

        /// <summary>
        /// The device generating the session
        /// </summary>
        public string EntryDevice { get; set; } = "";

        /// <summary>
        /// The device generating the session
        /// </summary>
        public string ExitDevice { get; set; } = "";

        /// <summary>
        /// The tariff code applied
        /// </summary>
        public string TariffCode { get; set; } = "";

        /// <summary>
        /// Duration in Seconds
        /// </summary>
        public long Duration { get; set; } = 0;

        /// <summary>
        /// The cardnumber the session was performed with (anonymized)
        /// </summary>
        public string CardNo { get; set; } = "";

        /// <summary>
        /// A hash comprising a selection of properties (see ZIUDevProvisioned HashString())
        /// This represents the unique id of the record.
        /// </summary>
        public string Hash { get; set; } = "";
    }
}
