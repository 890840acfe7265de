/*
 * Notification with no fields beyond those of NotificationBase.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class UserLogoutNotification : NotificationBase
    { }
}
