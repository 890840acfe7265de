/*
 * Dirtied notification with no fields of its own, not even a Force flag.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class SessionTransferDirtiedNotification : NotificationBase
    {
    }
}
