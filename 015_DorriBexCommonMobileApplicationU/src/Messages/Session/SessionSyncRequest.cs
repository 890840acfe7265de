/*
 * Sync request for sessions; all its data comes from SyncRequestBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionSyncRequest : SyncRequestBase
	{
	}
}
