/*
 * Reply to a receipt resend, carrying only a message that starts empty.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionResendReceiptResponse : MobileResponseMessageBase
	{
		public string Message { get; set; } = "";
	}
}
