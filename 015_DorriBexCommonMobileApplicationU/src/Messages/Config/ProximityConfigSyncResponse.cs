/*
 * Sync response that specialises SyncResponseBase with ProximityConfigDetails.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Config
{
    public class ProximityConfigSyncResponse : SyncResponseBase<ProximityConfigDetails>;
}
