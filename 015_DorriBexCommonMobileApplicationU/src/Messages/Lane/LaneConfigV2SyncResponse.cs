/*
 * Sync response typed to LaneConfigV2Details, with no members of its own.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Lane
{
    public class LaneConfigV2SyncResponse : SyncResponseBase<LaneConfigV2Details>
    {
    }
}
