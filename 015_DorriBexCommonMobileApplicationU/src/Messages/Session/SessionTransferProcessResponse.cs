/*
 * Outcome of processing a transfer: a success flag and a message that starts empty; it also
 * implements IHasMessage.
 */
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionTransferProcessResponse : MobileResponseMessageBase, IHasMessage
	{
		public bool Success { get; set; }
		public string Message { get; set; } = "";
	}
}
