/*
 * Asks to extend a zoned session by whole minutes, with the same fields as
 * SessionExtensionRequest.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedExtensionRequest : MobileRequestMessageBase
	{
		public SessionGuid SessionGuid { get; set; }
		public int ExtensionDurationInMinutes { get; set; }
    }
}
