/*
 * Sync response whose items, typed through SyncResponseBase, are UserConfigDetails records.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserConfigSyncResponse : SyncResponseBase<UserConfigDetails>
    { }
}
