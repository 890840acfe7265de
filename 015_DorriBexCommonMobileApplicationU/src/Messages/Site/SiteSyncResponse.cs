/*
 * Sync response whose items, typed through SyncResponseBase, are SiteDetails records.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteSyncResponse : SyncResponseBase<SiteDetails>
    {
    }
}
