/*
 * Asks for the receipt of the session named by SessionGuid to be sent again.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionResendReceiptRequest : MobileRequestMessageBase
	{
		public SessionGuid SessionGuid { get; set; }
	}
}
