/*
 * Proximity config sync request that adds nothing to SyncRequestBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Config
{
    public class ProximityConfigSyncRequest : SyncRequestBase;
}
