/*
 * Synced record for one site: name, numeric code, time zone name, decimal coordinates, address,
 * country, geofence radius, image and thumbnail guids, feature flags, and optional display texts.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.CommonLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteDetails : SyncMessageBase
    {
        public string Name { get; set; } = "";

        public long Code { get; set; }

        public string TimeZone { get; set; } = "";

        /// <summary>
        /// Lat and Lon are decimal here, while the zone messages use double, so moving a coordinate
        /// between them needs an explicit C# conversion.
        /// </summary>
        public decimal Lat { get; set; }

        public decimal Lon { get; set; }

        public string Address { get; set; } = "";

        public CountryGuid Country { get; set; }

        public long GeoFenceRadius { get; set; }
        public ImageGuid ImageGuid { get; set; }
        public ImageGuid ImageThumbnailGuid { get; set; }
        public bool HasExtraInfo { get; set; }
        public bool HasBookings { get; set; }
        /// <summary>
        /// These texts are nullable, so null is a valid value for them, unlike Name, TimeZone and
        /// Address, which default to empty strings.
        /// </summary>
        public string? GateOpenMessage { get; set; }
        public string? DoorOpenMessage { get; set; }
        public string? SessionVehicleRequiredMessage { get; set; }
        public string? SessionVehicleRequiredInstructions { get; set; }
        public string? DiscountName { get; set; }
    }
}
