/*
 * Dirtied notification for the credit card, carrying only a Force flag that is false unless set.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class CreditCardDirtiedNotification : NotificationBase
    {
        public bool Force { get; set; }
    }
}
