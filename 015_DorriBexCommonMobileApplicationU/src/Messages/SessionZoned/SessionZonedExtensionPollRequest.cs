/*
 * Polls for the result of a zoned extension by SessionExtensionGuid, the same id type that
 * SessionZonedExtensionConfirmRequest sent.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedExtensionPollRequest : MobileRequestMessageBase
    {
		public SessionExtensionGuid SessionExtensionGuid { get; set; }
    }
}
