/*
 * Sync request for sites that adds no fields to SyncRequestBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteSyncRequest : SyncRequestBase
    { }
}
