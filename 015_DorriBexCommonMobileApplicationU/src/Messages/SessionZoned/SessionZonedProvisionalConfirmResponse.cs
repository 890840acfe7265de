/*
 * Confirm reply that carries no session: a generic error, an Expired flag, TimeoutMS and
 * PollIntervalMS. For example, 30000 and 2000 would allow at most 15
 * SessionZonedProvisionalPollRequest calls if a client polls at that interval until the timeout.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
    public class SessionZonedProvisionalConfirmResponse : MobileResponseMessageBase
    {
		public string GenericError { get; set; } = "";
		public bool Expired { get; set; }
		public int TimeoutMS { get; set; }
		public int PollIntervalMS { get; set; }
	}
}
