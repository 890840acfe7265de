/*
 * User-facing notifications on Android: system notifications with optional intents, and toasts. It
 * also covers the channel setup and a shared builder, intents for remote and local notification
 * data, and alert, toast and debug variants. It also reports whether alarm notifications are
 * enabled for a context.
 */
using Android.Content;
using AndroidX.Core.App;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface IUserNotificationService
    {
        /// <summary>
        /// Returns an id for a new notification.
        /// </summary>
        int GenerateUniqueNotificationId();

        Intent GetIntentForRemoteNotification(string notificationData);

        Intent GetIntentForLocalNotification(string notificationData);

        void SystemNotification(string title, string message);

        void SystemNotification(string title, string message, Intent intent);

        void Toast(string text);

        void CreateNotificationChannel();

        /// <summary>
        /// Returns a builder the caller can adjust before posting, instead of a posted
        /// notification.
        /// </summary>
        NotificationCompat.Builder GetBaseNotificationBuilder(Context context, string title, string message, Intent intent);

        void AlertNotification(string title, string body, IAlertView alertView);

        void ToastNotification(string title, string body);

        void DebugNotification(string title, string body);

        bool AlarmNotificationsEnabled(Context context);
    }
}
