/*
 * Dirtied notification for sites, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class SitesDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
