/*
 * Sync response whose items are SessionDetails, fixed by the base's type argument.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionSyncResponse : SyncResponseBase<SessionDetails>
	{
	}
}
