/*
 * Dirtied notification for zone configuration, carrying only a Force flag that is false unless
 * set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class ZoneConfigDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
