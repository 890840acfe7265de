/*
 * Dirtied notification for sessions, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class SessionsDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
