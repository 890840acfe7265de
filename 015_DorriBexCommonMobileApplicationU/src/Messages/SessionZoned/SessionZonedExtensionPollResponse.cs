/*
 * Poll reply: a generic error, a nullable SessionGuid and SessionDetails with no initializer, so
 * both can be absent and readers must handle null.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned
{
	public class SessionZonedExtensionPollResponse : MobileResponseMessageBase
    {
		public string GenericError { get; set; } = "";
		public SessionGuid? SessionGuid { get; set; }
		public SessionDetails Session { get; set; }
    }
}
