/*
 * Result of confirming an extension: a message, a generic error, the session id, an Expired flag
 * and the updated SessionDetails.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionExtensionConfirmResponse : MobileResponseMessageBase
    {
		public string Message { get; set; } = "";
		public string GenericError { get; set; } = "";
		public SessionGuid SessionGuid { get; set; }
		public bool Expired { get; set; }
		/// <summary>
		/// No initializer, so Session is null until set.
		/// </summary>
		public SessionDetails Session { get; set; }
    }
}
