/*
 * Dirtied notification for device settings, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class DeviceSettingsDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
