/*
 * Sync response whose items, typed through SyncResponseBase, are SettingDetail entries.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Settings
{
    public class SettingSyncResponse : SyncResponseBase<SettingDetail>
    { }
}
