/*
 * Detailed view of one site, carried as the Item of SiteInfoResponse. It holds identity, address,
 * image, booking button and info text, street and permit flags, permit forms and the site's zones.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteInfoDetails : MobileMessageBase
    {
        public SiteGuid Guid { get; set; }
        public string Name { get; set; } = "";
        public string Address { get; set; } = "";
        public ImageGuid ImageGuid { get; set; }
        public bool HasBooking { get; set; }
        public string BookingButton { get; set; } = "";
        public string BookingInfo { get; set; } = "";
        public bool HasOffStreet { get; set; }
        public bool HasOnStreet { get; set; }
        public bool HasPermits { get; set; }
        /// <summary>
        /// Permits maps each permit form guid to a string, and dictionary keys are unique, so a
        /// form appears at most once. Both collections start empty rather than null.
        /// </summary>
        public Dictionary<PermitFormGuid, string> Permits { get; set; } = new();
        public List<SiteZoneInfoDetails> Zones { get; set; } = new();
    }
}
