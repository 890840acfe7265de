/*
 * Result of a session payment retry: an error flag and a message that starts empty.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionPaymentRetryResponse : MobileResponseMessageBase
	{
		public bool Error { get; set; }
		public string Message { get; set; } = "";
	}
}
