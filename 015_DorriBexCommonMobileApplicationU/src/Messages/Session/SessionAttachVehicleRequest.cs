/*
 * Asks to attach the vehicle named by VehicleGuid to the session named by SessionGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionAttachVehicleRequest : MobileRequestMessageBase
	{
		public SessionGuid SessionGuid { get; set; }
		public VehicleGuid VehicleGuid { get; set; }
	}

}
