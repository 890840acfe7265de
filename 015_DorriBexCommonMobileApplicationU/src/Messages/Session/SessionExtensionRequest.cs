/*
 * Asks to extend the session named by SessionGuid by a whole number of minutes, for example 30.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionExtensionRequest : MobileRequestMessageBase
	{
		public SessionGuid SessionGuid { get; set; }
		public int ExtensionDurationInMinutes { get; set; }
	}
}
