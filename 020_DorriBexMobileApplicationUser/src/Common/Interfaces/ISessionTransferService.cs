/*
 * Reacts to the two session transfer notifications: initiation, then processing.
 */
using DorriBex.Common.Mobile.Application.UserLib.Notification;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ISessionTransferService
    {
        void SessionTransferInitiated(SessionTransferInitiatedNotification sessionTransferInitiatedNotification);
        void SessionTransferProcess(SessionTransferProcessNotification notification);
    }
}
