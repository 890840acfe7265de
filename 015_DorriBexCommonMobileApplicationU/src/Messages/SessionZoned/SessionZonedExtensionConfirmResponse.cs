/*
 * Confirm reply with no session in it: a generic error, an Expired flag, and timeout and
 * poll-interval values.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedExtensionConfirmResponse : MobileResponseMessageBase
    {
		public string GenericError { get; set; } = "";
		public bool Expired { get; set; }
		public int TimeoutMS { get; set; }
		public int PollIntervalMS { get; set; }
    }
}
