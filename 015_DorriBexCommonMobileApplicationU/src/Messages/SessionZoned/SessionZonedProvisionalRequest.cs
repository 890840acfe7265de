/*
 * Asks for a zoned provisional session by bay number, whole-minute duration and vehicle, with an
 * optional zone, a discount text that starts null and an optional session id for parking again.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
    public class SessionZonedProvisionalRequest : MobileRequestMessageBase
    {
        public string BayNumber { get; set; } = "";
		public int DurationInMinutes { get; set; }
		public VehicleGuid VehicleGuid { get; set; }
		public string Discount { get; set; }
		public ZoneGuid? ZoneGuid { get; set; }
		public SessionGuid? ParkAgainSessionGuid { get; set; }
	}
}
