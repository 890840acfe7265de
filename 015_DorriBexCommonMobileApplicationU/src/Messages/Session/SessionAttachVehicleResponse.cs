/*
 * Outcome of attaching a vehicle: a message, an error message and the vehicle as text, each empty
 * by default.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionAttachVehicleResponse : MobileResponseMessageBase
	{
		public string Message { get; set; } = "";
		public string ErrorMessage { get; set; } = "";
		public string Vehicle { get; set; } = "";
	}

}
