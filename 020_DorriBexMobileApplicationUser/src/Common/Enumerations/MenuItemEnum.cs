/*
 * Side-menu entries, numbered 0 to 13 with no member holding 11.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum MenuItemEnum
    {
        Blank,
        Setting,
        History,
        FAQ,
        Support,
        Terms,
        Privacy,
        AppInfo,
        Debug,
        LogOut,
        Vehicle,
        /// <summary>
        /// The value is set explicitly here, so Payment is 12 and not 11.
        /// </summary>
        Payment = 12,
        Violations = 13
    }
}
