/*
 * Dirtied notification for door configuration, carrying only a Force flag that is false unless
 * set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class DoorConfigDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
