/*
 * Dirtied notification for alerts, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class AlertsDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
