/*
 * Confirms a zoned provisional session by the SessionProvisionalGuid from
 * SessionZonedProvisionalResponse, adding a payment token and nullable alarm minutes.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedProvisionalConfirmRequest : MobileRequestMessageBase
    {
		public SessionProvisionalGuid SessionProvisionalGuid { get; set; }
		public PaymentTokenBase PaymentToken { get; set; }
		public long? AlarmMinutes { get; set; }
	}
}
