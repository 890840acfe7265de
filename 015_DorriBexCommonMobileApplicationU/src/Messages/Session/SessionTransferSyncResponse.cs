/*
 * Sync response whose items are SessionTransferDetails records.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionTransferSyncResponse : SyncResponseBase<SessionTransferDetails>
	{
	}
}
