/*
 * Asks for the payment of the session named by SessionGuid to be retried; no other data.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionPaymentRetryRequest : MobileRequestMessageBase
	{
		public SessionGuid SessionGuid { get; set; }
	}
}
