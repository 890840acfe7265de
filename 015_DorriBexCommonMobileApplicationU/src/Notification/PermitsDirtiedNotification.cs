/*
 * Dirtied notification for permits, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class PermitsDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
