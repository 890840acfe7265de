/*
 * Sync response that specialises SyncResponseBase with ZoneConfigDetails.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Config
{
    public class ZoneConfigSyncResponse : SyncResponseBase<ZoneConfigDetails>;
}
