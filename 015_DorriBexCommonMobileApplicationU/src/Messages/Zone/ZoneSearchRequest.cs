/*
 * Request to search for zones by a zone id string and double coordinates, with an optional
 * ZoneToken that may be null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneSearchRequest : MobileRequestMessageBase
    {
        public string ZoneId { get; set; } = "";
        public double Lat { get; set; }
        public double Lon { get; set; }
        public string? ZoneToken { get; set; }
    }
}
