/*
 * Notification that carries one Message string, empty by default.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class SessionTransferProcessNotification : NotificationBase
    {
        public string Message { get; set; } = "";
    }
}
