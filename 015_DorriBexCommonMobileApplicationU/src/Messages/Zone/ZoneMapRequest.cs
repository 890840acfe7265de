/*
 * Request for the zone map by double latitude and longitude, unlike the decimal coordinates used
 * by site search.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneMapRequest : MobileRequestMessageBase
    {
        public double Lat { get; set; }
        public double Lon { get; set; }
    }
}
