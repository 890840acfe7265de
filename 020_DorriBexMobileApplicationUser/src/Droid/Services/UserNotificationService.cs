/*
 * Posts Android system notifications and toasts, and chooses between an in-app alert or toast and
 * a system notification depending on whether the app is in the foreground. Each system
 * notification makes sure the channel exists on API 26+, takes the next id from the stored counter
 * and opens Splash through a PendingIntent. That PendingIntent carries notification data under a
 * local or remote key. AlarmNotificationsEnabled reports whether the user would actually see these
 * notifications. DebugNotification logs, and outside production routes to the toast path.
 */
using System.Linq;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Services;

[RegisterSingleton]
public class UserNotificationService : IUserNotificationService
{
    private readonly ISettingsRepository _settingsRepository;
    private readonly IAppContext _appContext;
    private readonly IThreadManager _threadManager;
    private readonly IToastViewFactory _toastViewFactory;
    private readonly IGeneralLogger _generalLogger;
    private readonly Context _context;
    private readonly bool _forceLocalNotification;

    /// <summary>
    /// Extra keys that keep remote notification data separate from local notification data on the
    /// Splash intent.
    /// </summary>
    public const string REMOTE_NOTIFICATION_DATA_INTENT_KEY = "RemoteNotificationIntentKey";
    public const string LOCAL_NOTIFICATION_DATA_INTENT_KEY = "LocalNotificationIntentKey";

    public UserNotificationService(
        ISettingsRepository settingsRepository,
        IAppContext appContext,
        IThreadManager threadManager,
        IToastViewFactory toastViewFactory,
        IGeneralLogger generalLogger,
        Context context)
    {
        _settingsRepository = settingsRepository;
        _appContext = appContext;
        _threadManager = threadManager;
        _toastViewFactory = toastViewFactory;
        _generalLogger = generalLogger;
        _context = context;
    }

    /// <summary>
    /// Reads the stored counter, adds one and writes it back. For example, a stored 41 returns 42
    /// and stores 42, so each notification gets a new id and does not replace an earlier one. The
    /// counter lives in the settings repository, not in this object.
    /// </summary>
    public int GenerateUniqueNotificationId()
    {
        var notificationId = _settingsRepository.LocalNotificationId + 1;
        _settingsRepository.LocalNotificationId = notificationId;
        return notificationId;
    }

    /// <summary>
    /// Intent to start the main activity (splash) with special data about notification that was pressed
    /// </summary>
    public global::Android.Content.Intent? GetIntentForRemoteNotification(string notificationData)
    {
        return GetIntent(notificationData, REMOTE_NOTIFICATION_DATA_INTENT_KEY);
    }
        
    /// <summary>
    /// Intent to start the main activity (splash) with special data about notification that was pressed
    /// </summary>
    public global::Android.Content.Intent? GetIntentForLocalNotification(string notificationData)
    {
        return GetIntent(notificationData, LOCAL_NOTIFICATION_DATA_INTENT_KEY);
    }

    /// <summary>
    /// Intent to start the main activity (splash) with special data about notification that was pressed
    /// </summary>
    public Intent? GetIntent(string notificationData, string notificationDataKey)
    {
        var type = typeof(Splash);

        var notificationIntent = new Intent(_context, type);
        notificationIntent.PutExtra(notificationDataKey, notificationData);

        // SingleTop makes Android deliver the intent to an existing Splash at the top of the task
        // instead of creating another instance.
        notificationIntent.AddFlags(ActivityFlags.SingleTop);

        return notificationIntent;
    }

    public void SystemNotification(string title, string message)
    {
        // Local notifications from this overload carry an empty data string.
        SystemNotification(title, message, GetIntentForLocalNotification(string.Empty));
    }

    public void SystemNotification(string title, string message, Intent intent)
    {
        // Nothing is posted when both title and message are null or empty; one of the two is
        // enough.
        if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(message))
        {
            return;
        }

        // Creating a channel that already exists only updates its name and description, so calling
        // this before each post is harmless on API 26+.
        CreateNotificationChannel();

        var notificationId = GenerateUniqueNotificationId();
            
        var notificationBuilder = GetBaseNotificationBuilder(_context, title, message, intent);
        notificationBuilder.SetSmallIcon(Resource.Drawable.dorribex_icon);

        var notification = notificationBuilder.Build();

        var mgr = NotificationManagerCompat.From(_context);
        mgr.Notify(notificationId, notification);
    }

    /// <summary>
    /// Hands the text to the toast factory only while an activity is current; otherwise the text is
    /// dropped.
    /// </summary>
    public void Toast(string text)
    {
        if (_appContext.ActivityCurrent != null)
        {
            _toastViewFactory.Create(text);
        }
    }

    public NotificationCompat.Builder GetBaseNotificationBuilder(Context context, string title, string message, Intent intent)
    {

        // Uses request code 0 with UpdateCurrent. Because PendingIntent matching ignores extras,
        // every call reuses one PendingIntent for Splash and replaces its extras with the latest
        // notificationData. Mutable is added from API 31, where a mutability flag is mandatory.
        PendingIntentFlags flags = PendingIntentFlags.UpdateCurrent;
        if (DorriBexApp.ServiceProvider.GetRequiredService<IAppContext>().IsApi31Plus)
        {
            flags |= PendingIntentFlags.Mutable;
        }
        var pendingIntent = PendingIntent.GetActivity(
            context,
            0,
            intent,
            flags);
            
        // SetAutoCancel removes the notification when it is tapped. The channel id comes from
        // string resources and must match the channel created by CreateNotificationChannel.
        var notificationBuilder = new NotificationCompat.Builder(context!, GetChannelId(context))
            .SetContentTitle(title)
            .SetContentText(message)
            .SetAutoCancel(true)
            .SetContentIntent(pendingIntent);

        return notificationBuilder;
    }

    private string GetChannelId(Context context)
    {
        return context.GetString(Resource.String.app_notification_channel_id)!;
    }

    private string GetChannelName(Context context)
    {
        return context.GetString(Resource.String.app_notification_channel_name)!;
    }
        
    private string GetChannelDescription(Context context)
    {
        return context.GetString(Resource.String.app_notification_channel_description)!;
    }

    /// <summary>
    /// From API 26, three things must hold: notifications are enabled for the app, the app's
    /// channel exists, and that channel's importance is not None. Below 26, only the app-wide
    /// switch is checked.
    /// </summary>
    public bool AlarmNotificationsEnabled(Context context)
    {
        var notifyManager = (NotificationManager?)_context.GetSystemService(Context.NotificationService)!;

        if (_appContext.APILevel >= 26)
        {
            if (!notifyManager.AreNotificationsEnabled()) return false;

            var channelId = context.GetString(Resource.String.app_notification_channel_id);
            var channel = notifyManager.NotificationChannels.FirstOrDefault(x => x.Id == channelId);
            if (channel == null) return false;
            if (channel.Importance == NotificationImportance.None) return false;

            return true;
        }

        return notifyManager.AreNotificationsEnabled();
    }

    public void CreateNotificationChannel()
    {
        // Channels exist only from API 26. Earlier versions skip creation, and the builder's
        // channel id has no channel behind it.
        if (_appContext.APILevel >= 26)
        {
            var channel = new NotificationChannel(
                GetChannelId(_context),
                GetChannelName(_context),
                NotificationImportance.Default)
            {
                Description = GetChannelDescription(_context)
            };

            var notificationManager = (NotificationManager?)_context.GetSystemService(Context.NotificationService);
            notificationManager?.CreateNotificationChannel(channel);
        }
    }

    public void AlertNotification(string title, string body, IAlertView alertView)
    {
        // Foreground state is checked on the UI thread when the action runs, not when the call was
        // made.
        _threadManager.RunOnUiThread(() =>
        {
            if (_appContext.AppInForeground)
            {
                alertView.Show();
            }
            else
            {
                SystemNotification(title, body, GetIntentForLocalNotification(string.Empty));
            }
        });
    }
        
    /// <summary>
    /// In the foreground only the title is shown, as a toast, so an empty title shows nothing even
    /// when there is a body. In the background, title and body both go into a system notification.
    /// </summary>
    public void ToastNotification(string title, string body)
    {
        if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(body))
        {
            return;
        }

        _threadManager.RunOnUiThread(() =>
        {
            if (_appContext.AppInForeground)
            {
                if (string.IsNullOrEmpty(title))
                {
                    return;
                }

                Toast(title);
            }
            else
            {
                if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(body))
                {
                    return;
                }

                SystemNotification(title, body, GetIntentForLocalNotification(string.Empty));
            }
        });
    }
        
    public void DebugNotification(string title, string body)
    {
        // The log line is written in every environment whenever the title or body has
        // non-whitespace text; in production only the visible notification is suppressed.
        if (!string.IsNullOrWhiteSpace(title) || !string.IsNullOrWhiteSpace(body))
        {
            _generalLogger.LogInformation("Debug notification: {Title}, {Body}", title, body);
        }
            
        if (_appContext.IsProdEnvironment)
        {
            return;
        }
        
        if (_forceLocalNotification)
        {
            if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(body))
            {
                return;
            }

            SystemNotification(title, body, GetIntentForLocalNotification(string.Empty));
        }
        else
        {
            // The else branch uses ToastNotification and so follows its foreground and background
            // rules.
            ToastNotification(title, body);
        }
    }
}
