/*
 * Permit sync request that adds nothing to the shared request base.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
    public class PermitSyncRequest : SyncRequestBase
    {
    }
}
