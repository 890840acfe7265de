/*
 * Booking summary that travels through sync: site id and name, local start and end times, notes,
 * status, and an optional form name and booking number.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    /// <summary>
    /// Gives the class the Newtonsoft.Json container id BookingDetails, which differs from its own
    /// class name.
    /// </summary>
    [JsonObject("BookingDetails")]
    public class BookingSyncDetails : SyncMessageBase
    {
        public SiteGuid SiteGuid { get; set; }
        public string SiteName { get; set; } = ""!;
        /// <summary>
        /// LocalDateTime carries no zone or offset, so the zone for these times must come from
        /// elsewhere.
        /// </summary>
        public LocalDateTime StartTimeLocal { get; set; }
        public LocalDateTime EndTimeLocal { get; set; }
        public string Notes { get; set; } = ""!;
        public BookingStatusEnum Status { get; set; }
        public string? FormName { get; set; }
        public string? BookingNumber { get; set; }
    }
}
