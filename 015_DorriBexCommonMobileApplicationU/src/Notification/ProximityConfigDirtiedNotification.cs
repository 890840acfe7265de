/*
 * Dirtied notification for proximity configuration, carrying only a Force flag that is false
 * unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class ProximityConfigDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
