/*
 * Dirtied notification for bookings, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class BookingsDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
