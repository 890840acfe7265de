/*
 * Permit sync response, with its generic base closed over PermitSyncDetails.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit
{
    public class PermitSyncResponse : SyncResponseBase<PermitSyncDetails>
    {
    }
}
