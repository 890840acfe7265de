/*
 * One site entry in search results, shared by SiteSearchResponse and SiteSearchV2Response:
 * identity, address, thumbnail, decimal coordinates and flags.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteSearchDetails : MobileMessageBase
    {
        public SiteGuid Guid { get; set; }

        public string Name { get; set; } = "";

        public string Address { get; set; } = "";

        public ImageGuid ImageThumbnailGuid { get; set; }

        public decimal Lat { get; set; }

        public decimal Lon { get; set; }

        /// <summary>
        /// InView is a plain flag set by the sender. Nothing in this class computes it from Lat and
        /// Lon.
        /// </summary>
        public bool InView { get; set; }

        public bool HasBooking { get; set; }

        public bool HasPermit { get; set; }

        public bool HasOnStreet { get; set; }

        public bool HasOffStreet { get; set; }
        /// <summary>
        /// SiteMapMarker is nullable and typed ImageGuid, unlike the MapMarkerGuid markers on
        /// ZoneAreaDetail.
        /// </summary>
        public ImageGuid? SiteMapMarker { get; set; }
    }
}
