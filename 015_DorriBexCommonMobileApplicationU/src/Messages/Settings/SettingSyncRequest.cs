/*
 * Sync request for settings that adds no fields to SyncRequestBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Settings
{
    public class SettingSyncRequest : SyncRequestBase
    { }
}
