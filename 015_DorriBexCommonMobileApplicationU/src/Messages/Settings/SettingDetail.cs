/*
 * One synced setting entry: a MobileSettingGuid type paired with its value, which is always held
 * as a string and defaults to empty.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Settings
{
    public class SettingDetail : SyncMessageBase
    {
        public MobileSettingGuid Type { get; set; }
        public string Value { get; set; } = "";
    }
}
