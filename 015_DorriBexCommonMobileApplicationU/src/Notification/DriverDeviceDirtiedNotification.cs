/*
 * Dirtied notification for the driver device, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class DriverDeviceDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
