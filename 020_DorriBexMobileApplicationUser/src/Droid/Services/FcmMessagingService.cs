/*
 * Forwards Firebase Cloud Messaging callbacks, both incoming messages and new registration tokens,
 * to the IPushNotificationService resolved from the app's root service provider on each call.
 */
using Android.App;
using Firebase.Messaging;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Services;

/// <summary>
/// This service is never injected by IoC but created by Android at runtime
/// </summary>
[Service(Exported = true)]
[IntentFilter(["com.google.firebase.MESSAGING_EVENT"])]
public class FcmMessagingService : FirebaseMessagingService
{
    public override void OnMessageReceived(RemoteMessage message)
    {
        DorriBexApp.ServiceProvider.GetRequiredService<IPushNotificationService>().OnRemoteNotificationReceived(message);
    }

    /// <summary>
    /// Firebase calls this whenever it issues a new registration token for the device.
    /// </summary>
    public override void OnNewToken(string newToken)
    {
        DorriBexApp.ServiceProvider.GetRequiredService<IPushNotificationService>().OnNotificationTokenReceived(newToken);
    }
}
