/*
 * Notification that carries a single Message string, empty by default.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class CCExpiringNotification : NotificationBase
    {
        public string Message { get; set; } = "";
    }
}
