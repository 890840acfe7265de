/*
 * Sync request for session transfers; adds nothing to SyncRequestBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionTransferSyncRequest : SyncRequestBase
	{
	}
}
