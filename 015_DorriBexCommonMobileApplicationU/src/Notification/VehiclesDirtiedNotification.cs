/*
 * Dirtied notification for vehicles, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class VehiclesDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
