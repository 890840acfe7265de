// Stand-in for Android's notifications (Android.App.NotificationManager, NotificationChannel, PendingIntent and
// AndroidX.Core.App's NotificationCompat): a posted notification appears on the host's output as
// "[notification] title: text"; channels are kept; notifications are enabled. AlarmManager: at its time an
// alarm's broadcast reaches the receiver class its intent names, on the UI thread.
using Android.App;
using Android.Content;

namespace Android.App
{
    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        NoCreate = 536870912,
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
        Immutable = 67108864,
        Mutable = 33554432,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        private PendingIntent(Intent intent, int requestCode = 0) { Intent = intent; RequestCode = requestCode; }

        internal int RequestCode { get; }

        /// <summary>The intent the pending intent starts.</summary>
        public Intent Intent { get; }

        /// <summary>
        /// Flags and the request code are dropped in this stub, so activity pending intents all
        /// match with request code 0; on Android the request code takes part in matching, and
        /// NoCreate gives null when no matching pending intent exists.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new(intent);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new(intent, requestCode);

        /// <summary>Same kind of intent (action, component, data) and request code, as Android matches them.</summary>
        internal bool Matches(PendingIntent other) => other.RequestCode == RequestCode && other.Intent.Action == Intent.Action
            && other.Intent.ComponentType == Intent.ComponentType && other.Intent.Data?.ToString() == Intent.Data?.ToString();
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
    }

    public class AlarmManager : Java.Lang.Object
    {
        private readonly List<(PendingIntent operation, CancellationTokenSource cancel)> _alarms = new();

        /// <summary>A matching alarm is replaced; at the time the receiver the intent names gets it.</summary>
        public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            Cancel(operation);
            var cancel = new CancellationTokenSource();
            lock (_alarms) _alarms.Add((operation, cancel));
            var delay = TimeSpan.FromMilliseconds(Math.Max(0, triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()));
            Task.Delay(delay, cancel.Token).ContinueWith(_ =>
            {
                lock (_alarms) _alarms.RemoveAll(a => a.cancel == cancel);
                var receiver = (BroadcastReceiver)Activator.CreateInstance(operation.Intent.ComponentType!, true)!;
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => receiver.OnReceive(Application.Context, operation.Intent));
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        public void Cancel(PendingIntent operation)
        {
            lock (_alarms)
                foreach (var alarm in _alarms.Where(a => a.operation.Matches(operation)).ToList())
                {
                    alarm.cancel.Cancel();
                    _alarms.Remove(alarm);
                }
        }
    }

    public class Notification : Java.Lang.Object
    {
        internal Notification(string title, string text, PendingIntent contentIntent)
        {
            Title = title;
            Text = text;
            ContentIntent = contentIntent;
        }

        public string Title { get; }
        public string Text { get; }
        public PendingIntent ContentIntent { get; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; set; }
        public string Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        private readonly List<NotificationChannel> _channels = new();

        public IList<NotificationChannel> NotificationChannels { get { lock (_channels) return _channels.ToList(); } }

        /// <summary>Creating a channel that exists again changes nothing.</summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            // Unlike this stub, Android updates an existing channel's name and description when
            // the same id is created again.
            lock (_channels)
                if (_channels.All(c => c.Id != channel.Id)) _channels.Add(channel);
        }

        /// <summary>
        /// Always true in this stub; on Android it follows the user's settings for the app.
        /// </summary>
        public bool AreNotificationsEnabled() => true;

        public void Notify(int id, Notification notification) => Host.Report("notification", $"{notification.Title}: {notification.Text}");

        /// <summary>
        /// Both cancels do nothing in this stub; on Android they remove posted notifications.
        /// </summary>
        public void Cancel(int id) { }
        public void CancelAll() { }
    }
}

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public const int PriorityDefault = 0;
        public const int PriorityHigh = 1;

        public class Builder : Java.Lang.Object
        {
            private string _title, _text;
            private PendingIntent _contentIntent;

            /// <summary>
            /// The channel id is ignored in this stub, as are auto-cancel, icon and priority below.
            /// </summary>
            public Builder(Context context, string channelId) { }

            public Builder SetContentTitle(string title) { _title = title; return this; }
            public Builder SetContentText(string text) { _text = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _contentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetPriority(int priority) => this;
            public Notification Build() => new(_title, _text, _contentIntent);
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        private NotificationManagerCompat() { }

        public static NotificationManagerCompat From(Context context) => new();

        public bool AreNotificationsEnabled() => true;

        public void Notify(int id, Notification notification) => ((NotificationManager)Host.SystemService(Context.NotificationService)).Notify(id, notification);
    }
}
