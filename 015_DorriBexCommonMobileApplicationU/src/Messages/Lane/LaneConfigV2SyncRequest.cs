/*
 * Sync request for the nullable lane configuration, adding nothing to SyncRequestBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Lane
{
    public class LaneConfigV2SyncRequest : SyncRequestBase
    {

    }
}
