/*
 * Request message carrying one session's add details, which start as a non-null default instance.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionAddRequest : MobileRequestMessageBase
	{
		public SessionAddDetails Item { get; set; } = new SessionAddDetails();
	}
}
