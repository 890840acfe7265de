/*
 * One zone listed in SiteInfoDetails.Zones: guid, name, a string Id, bay and zone-info flags, and
 * an optional discount text.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteZoneInfoDetails : MobileMessageBase
    {
        public ZoneGuid Guid { get; set; }
        public string Name { get; set; } = "";
        public string Id { get; set; } = "";
        public bool HasBays { get; set; }
        /// <summary>
        /// Discount is nullable, so code that reads it must handle null.
        /// </summary>
        public string? Discount { get; set; }
        public bool HasZoneInfo { get; set; }
    }
}
