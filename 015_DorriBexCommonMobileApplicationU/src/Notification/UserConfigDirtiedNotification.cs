/*
 * Dirtied notification for user configuration, carrying only a Force flag that is false unless
 * set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class UserConfigDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
