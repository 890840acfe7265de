/*
 * Confirms an extension by the SessionExtensionGuid type that SessionExtensionResponse returns; it
 * carries no other data.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionExtensionConfirmRequest : MobileRequestMessageBase
    {
		public SessionExtensionGuid SessionExtensionGuid { get; set; }

    }
}
