/*
 * Firebase push handling: it initialises, records the device token, and processes incoming
 * messages, whether raw or as strings.
 */
using Firebase.Messaging;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IPushNotificationService
    {
        void Initialise();
        void OnNotificationTokenReceived(string token);
        void ProcessNotification(string notification);
        void OnRemoteNotificationReceived(RemoteMessage message);
    }
}
