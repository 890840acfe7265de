using Newtonsoft.Json;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.Device.TransportLib.Messages.Base;


namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Unlike the other record messages, this one carries a date and hour bucket instead of an
    /// instant, with totals summed over that bucket.
    /// </summary>
    [JsonObject("ZIU.ICSMsg")]
    public class IntercomStatisticDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// The UTC time that this record was captured on server
        /// </summary>
        public Instant ImportInstant { get; set; }


        /// <summary>
        /// The Date site
        /// </summary>
        public LocalDate Date { get; set; }

        /// <summary>
        /// The hour from ...
        /// </summary>
        public int Hour { get; set; } = 0;

        /// <summary>
        /// The site that the event was from
        /// </summary>
        public Guid SiteGuid { get; set; } = Guid.Empty;

        /// <summary>
        /// No Service at time of call?
        /// </summary>
        public bool IsNoc { get; set; } = false;

        /// <summary>
        /// Number of calls
        /// </summary>
        public long CallCount { get; set; } = 0;

        /// <summary>
        /// Hrs Hangup Time (Seconds)
        /// </summary>
        public long DurationSeconds { get; set; } = 0;

        /// <summary>
        /// Wait Time totalised (Seconds)
        /// </summary>
        public long WaitTimeSeconds { get; set; } = 0;

        /// <summary>
        /// The number of customers waiting at time of call
        /// </summary>
        public Dictionary<int, int> WaitTimeGrouping { get; set; } = new Dictionary<int, int>();


        /// <summary>
        /// A hash comprising a selection of properties (see ZIUDevProvisioned HashString())
        /// This represents the unique id of the record.
        /// </summary>
        public string Hash { get; set; } = "";

    }
}
