/*
 * Notification that carries a ReasonForFailure string, empty by default.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class PaymentFailedNotification : NotificationBase
    {
        public string ReasonForFailure { get; set; } = "";
    }
}
