/*
 * Confirms a zoned extension by the SessionExtensionGuid from SessionZonedExtensionResponse,
 * adding a PaymentTokenBase and nullable alarm minutes.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedExtensionConfirmRequest : MobileRequestMessageBase
    {
		public SessionExtensionGuid SessionExtensionGuid { get; set; }
		public PaymentTokenBase PaymentToken { get; set; }
		public long? AlarmMinutes { get; set; }
    }
}
