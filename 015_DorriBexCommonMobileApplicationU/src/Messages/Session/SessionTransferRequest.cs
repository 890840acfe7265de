using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    /// <summary>
    /// Transfers the session to the recipient identified by RecipientDorriBexId.
    /// </summary>
    public class SessionTransferRequest : MobileRequestMessageBase
	{
		public long RecipientDorriBexId { get; set; }
		public SessionGuid SessionId { get; set; }
	}
}
