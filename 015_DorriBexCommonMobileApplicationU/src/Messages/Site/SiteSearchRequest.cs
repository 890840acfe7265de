/*
 * Site search by decimal latitude and longitude, with three booleans that select booking-only,
 * on-street and off-street results.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteSearchRequest : MobileRequestMessageBase
    {
        public decimal Lat { get; set; }

        public decimal Lon { get; set; }

        /// <summary>
        /// All three flags default to false, so a request that sets none of them sends false for
        /// each.
        /// </summary>
        public bool BookingOnly { get; set; }
        public bool IncludeOnStreet { get; set; }
        public bool IncludeOffStreet { get; set; }
    }
}
