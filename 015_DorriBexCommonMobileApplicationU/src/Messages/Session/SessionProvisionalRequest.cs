/*
 * Asks for a provisional session by bay number, whole-minute duration and vehicle; ZoneGuid is
 * optional.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    public class SessionProvisionalRequest : MobileRequestMessageBase
    {
        public string BayNumber { get; set; } = "";
		public int DurationInMinutes { get; set; }
		public VehicleGuid VehicleGuid { get; set; }
		public ZoneGuid? ZoneGuid { get; set; }

	}
}
