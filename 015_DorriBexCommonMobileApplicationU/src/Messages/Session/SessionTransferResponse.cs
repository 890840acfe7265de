/*
 * Outcome of requesting a session transfer, shaped like SessionTransferProcessResponse: success
 * flag, empty-default message, IHasMessage.
 */
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    public class SessionTransferResponse : MobileResponseMessageBase, IHasMessage
    {
		public bool Success { get; set; }
		public string Message { get; set; } = "";
	}
}
