/*
 * Dirtied notification for lane configuration, carrying only a Force flag that is false unless
 * set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class LaneConfigDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
