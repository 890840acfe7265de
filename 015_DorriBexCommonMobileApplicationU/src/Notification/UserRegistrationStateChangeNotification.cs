/*
 * Notification that carries the new UserRegistrationStateEnum value and an optional Message, which
 * may be null.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class UserRegistrationStateChangeNotification : NotificationBase
    {
        public UserRegistrationStateEnum NewRegistrationState { get; set; }
        public string? Message { get; set; }
    }
}
