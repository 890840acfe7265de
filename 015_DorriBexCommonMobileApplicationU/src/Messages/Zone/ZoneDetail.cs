/*
 * One zone in map or search results: identity, site name and double coordinates, zone id, flags,
 * optional discount, drawable areas, a distance, and an optional site thumbnail.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneDetail : MobileMessageBase
    {
        public ZoneGuid Guid { get; set; }
        public string Name { get; set; } = "";
        public string SiteName { get; set; } = "";
        public double SiteLat { get; set; }
        public double SiteLon { get; set; }
        public string ZoneId { get; set; } = "";
        public bool HasBays { get; set; }
        public bool HasZoneInfo { get; set; }
        public string? Discount { get; set; }
        public List<ZoneAreaDetail> Areas { get; set; } = new();
        /// <summary>
        /// DistanceKm is a value carried in the message. This class does not compute it from
        /// SiteLat and SiteLon.
        /// </summary>
        public double DistanceKm { get; set; }
        public ImageGuid? SiteThumbnail { get; set; }
    }
}
