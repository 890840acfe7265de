/*
 * Sync response typed to the non-nullable LaneConfigDetails, with no members of its own.
 */
using DorriBex.Common.Mobile.TransportLib.Messages;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Lane
{
    public class LaneConfigSyncResponse : SyncResponseBase<LaneConfigDetails>
    {
    }
}
