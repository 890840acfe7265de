/*
 * Polls for the outcome of a zoned provisional confirmation, naming it by the same
 * SessionProvisionalGuid the confirm request sent.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedProvisionalPollRequest : MobileRequestMessageBase
    {
		public SessionProvisionalGuid SessionProvisionalGuid { get; set; }
    }
}
