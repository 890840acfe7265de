/*
 * Schedules, cancels and delivers one wall-clock alarm that ends in a local system notification.
 * NotificationSchedule packs the title and body into an intent aimed back at this receiver and
 * registers it with AlarmManager. When the alarm fires, Android calls OnReceive, which passes
 * those extras to IUserNotificationService.SystemNotification. NotificationCancel rebuilds a
 * matching PendingIntent so the alarm can be removed.
 */
using Android.App;
using Android.Content;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;

namespace DorriBex.Mobile.Application.User.Droid.Services;

[BroadcastReceiver]
public class AlarmReceiver : BroadcastReceiver
{
    private const string Title_Key = "Title";
    private const string Body_Key = "Body";
    /// <summary>
    /// Request code used by both schedule and cancel. PendingIntent matching uses it and the
    /// intent's component but not its extras, so cancel finds the scheduled alarm without knowing
    /// the title and body, and a second schedule replaces the first.
    /// </summary>
    private const int Session_NotificationCode = 76;

    public override void OnReceive(Context context, Intent? intent)
    {
        var service = DorriBexApp.ServiceProvider.GetRequiredService<IUserNotificationService>();

        if (intent != null)
        {
            var title = intent.GetStringExtra(Title_Key);
            var body = intent.GetStringExtra(Body_Key);
            service.SystemNotification(title, body!);
        }
    }

    public static void NotificationSchedule(Context? context, string title, string body, Instant scheduleTime)
    {
        var intent = new Intent(context, typeof(AlarmReceiver));
        intent.PutExtra(Title_Key, title);
        intent.PutExtra(Body_Key, body);
            
        // UpdateCurrent refreshes the extras of an existing matching PendingIntent. From API 31 a
        // mutability flag is required, so Mutable is added there.
        PendingIntentFlags flags = PendingIntentFlags.UpdateCurrent;
        var appCtx = DorriBexApp.ServiceProvider.GetRequiredService<IAppContext>();
        if (appCtx.IsApi31Plus)
        {
            flags |= PendingIntentFlags.Mutable;
        }
        var pendingIntent = PendingIntent.GetBroadcast(context, Session_NotificationCode, intent, flags);

        if (pendingIntent != null)
        {
            var alarmManager = (AlarmManager?)context!.GetSystemService(Context.AlarmService);
            alarmManager?.SetAndAllowWhileIdle(AlarmType.RtcWakeup, scheduleTime.ToUnixTimeMilliseconds(), pendingIntent);
        }
    }

    public static void NotificationCancel(Context? context)
    {
        var intent = new Intent(context, typeof(AlarmReceiver));
        PendingIntentFlags flags = PendingIntentFlags.UpdateCurrent;
        var appCtx = DorriBexApp.ServiceProvider.GetRequiredService<IAppContext>();
        if (appCtx.IsApi31Plus)
        {
            flags |= PendingIntentFlags.Mutable;
        }
        var pendingIntent = PendingIntent.GetBroadcast(context, Session_NotificationCode, intent, flags);

        if (pendingIntent != null)
        {
            var alarmManager = (AlarmManager?)context!.GetSystemService(Context.AlarmService);
            alarmManager?.Cancel(pendingIntent);
        }
    }
}
