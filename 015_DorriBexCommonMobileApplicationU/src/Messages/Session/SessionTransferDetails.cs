using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	/// <summary>
	/// A pending session transfer. Note that SiteGuid is typed as SessionGuid.
	/// </summary>
	public class SessionTransferDetails : SyncMessageBase
	{
		public SessionGuid SiteGuid { get; set; }
		/// <summary>
		/// TransferorDorriBexId identifies the sender. It is not a guid.
		/// </summary>
		public long TransferorDorriBexId { get; set; }
		public SessionTransferStatusEnum Status { get; set; }
	}
}
