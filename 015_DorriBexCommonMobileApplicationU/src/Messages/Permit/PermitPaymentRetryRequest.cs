/*
 * Request naming a permit by PermitGuid; by name it pairs with PermitDetail's CanPaymentRetry
 * flag.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
	public class PermitPaymentRetryRequest : MobileRequestMessageBase
	{
		public PermitGuid Guid { get; set; }
	}
}
