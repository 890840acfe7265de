// The HOST's part of running an app (not Android API): what Android's system does around the app's code. It
// creates the Application and runs its OnCreate, starts activities from intents and runs their lifecycles,
// keeps the back stack, delivers broadcasts, shows dialogs and toasts on its output, keeps the device's
// folders and state (connectivity), and drives the ONE UI thread (Looper.MainLooper).
//
// Driven by a test or an example:
//   Host.Start<MyApp>()                   create the Application and run OnCreate on the UI thread
//   Host.StartActivity(intent)            start the activity an Intent names (as a launcher or the app does; launch
//                                         modes and ClearTop hand it to a running one's OnNewIntent)
//   Host.Current / Host.Activities        the resumed activity / the back stack (bottom first)
//   Host.Back()                           press back (the top dialog cancels, else the activity's OnBackPressed)
//   Host.Run(() => ...)                   run code on the UI thread and wait for it (e.g. a click)
//   Host.WaitIdle()                       wait until the UI thread's queue is empty
//   Host.Dialogs, Host.Press(d, which)    open dialogs; press a dialog's button
//   Host.Requests, Host.Answer(...)       intents no app activity handles (view, dial, pick or capture an
//                                         image ...); answer the last one asked for a result
//   Host.Output                           what appeared on the output ("[toast] ...", "[dialog] ...",
//                                         "[notification] ...")
//   Host.SetConnected(bool)               switch connectivity; registered receivers get CONNECTIVITY_ACTION
//   Android.Bluetooth.Air                 the remote BLE devices around (see Bluetooth.cs)
// Settings: $DORRIBEX_ANDROID_HOME (the device's folders, default /tmp/dorribex-android), $DORRIBEX_ANDROID_SDK
// (the API level, default 34).
using Android.Bluetooth;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views.InputMethods;

namespace Android.App
{
    public static class Host
    {
        private static readonly List<Activity> _stack = new();
        private static readonly List<Dialog> _dialogs = new();
        private static readonly List<(Intent intent, Activity from, int requestCode)> _requests = new();
        private static readonly List<string> _output = new();
        private static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> _receivers = new();
        private static readonly Dictionary<string, Java.Lang.Object> _services = new();

        public static string PackageName { get; set; } = "com.ixnerix.dorribex";

        /// <summary>The device's storage on this machine.</summary>
        public static string Home => Environment.GetEnvironmentVariable("DORRIBEX_ANDROID_HOME") is { Length: > 0 } home
            ? home : Path.Combine(Path.GetTempPath(), "dorribex-android");

        internal static Java.IO.File Folder(string relative)
        {
            var folder = new Java.IO.File(Path.Combine(Home, relative));
            folder.Mkdirs();
            return folder;
        }

        public static Application App { get; private set; }

        // ---- output

        /// <summary>Lines the host wrote ("[kind] text"), oldest first.</summary>
        public static IReadOnlyList<string> Output { get { lock (_output) return _output.ToList(); } }

        public static void Report(string kind, string text)
        {
            var line = $"[{kind}] {text}";
            lock (_output) _output.Add(line);
            Console.WriteLine(line);
        }

        // ---- UI thread

        /// <summary>Runs the action on the UI thread and waits for it; its exception is thrown here.</summary>
        public static void Run(Action action) => Run<object>(() => { action(); return null; });

        public static T Run<T>(Func<T> func)
        {
            if (Looper.MyLooper() == Looper.MainLooper) return func();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(Looper.MainLooper).Post(() =>
            {
                try { done.SetResult(func()); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        /// <summary>Waits until the UI thread has nothing queued or running (work posted with a delay counts once queued).</summary>
        public static bool WaitIdle(TimeSpan? timeout = null) => Looper.MainLooper.WaitIdle(timeout ?? TimeSpan.FromSeconds(30));

        // ---- application and activities

        public static T Start<T>() where T : Application, new() => (T)Start(new T());

        /// <summary>Runs the application's OnCreate on the UI thread, then waits until the UI thread is idle.</summary>
        public static Application Start(Application app)
        {
            // As Android's runtime does, the process takes the device's locale as its culture (Java.Util.Locale.Default).
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "")
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture =
                    System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(Java.Util.Locale.Default.ToLanguageTag());
            Run(() =>
            {
                App = app;
                app.OnCreate();
            });
            WaitIdle();
            return app;
        }

        public static IReadOnlyList<Activity> Activities { get { lock (_stack) return _stack.ToList(); } }

        public static Activity Current { get { lock (_stack) return _stack.LastOrDefault(a => !a.IsFinishing); } }

        /// <summary>Starts the activity the intent names, as a launcher does, and waits until the UI thread is idle.</summary>
        public static Activity StartActivity(Intent intent)
        {
            StartActivity(intent, null, -1);
            WaitIdle();
            return Current;
        }

        /// <summary>The app's process is killed: "[process] killed"; the activities are dropped without their lifecycle.</summary>
        internal static void Kill()
        {
            Report("process", "killed");
            lock (_stack)
            {
                foreach (var activity in _stack) activity.State = -1;
                _stack.Clear();
            }
            lock (_dialogs) _dialogs.Clear();
        }

        /// <summary>
        /// Presses back and waits until the UI thread is idle: the dialog on top is cancelled (if it may be),
        /// else the top activity gets OnKeyDown (by default OnBackPressed).
        /// </summary>
        public static void Back()
        {
            Run(() =>
            {
                if (Dialogs.LastOrDefault() is { } dialog)
                {
                    if (dialog.Cancelable) dialog.Cancel();
                }
                else Current?.OnKeyDown(Android.Views.Keycode.Back, new Android.Views.KeyEvent(Android.Views.KeyEventActions.Down, Android.Views.Keycode.Back));
            });
            WaitIdle();
        }

        internal static void StartActivity(Intent intent, Activity from, int requestCode)
        {
            if (intent.ComponentType == null)
            {
                var shown = intent.Extras?.Get("android.intent.extra.INTENT") as Intent ?? intent; // a chooser shows what it offers
                Report("activity", $"outside the app: {shown.Action} {shown.Type} {shown.Data}".TrimEnd());
                lock (_requests) _requests.Add((intent, requestCode >= 0 ? from : null, requestCode));
                return;
            }
            new Handler(Looper.MainLooper).Post(() => Launch(intent, from, requestCode));
        }

        private static void Launch(Intent intent, Activity from, int requestCode)
        {
            var clear = intent.Flags.HasFlag(ActivityFlags.NewTask) && intent.Flags.HasFlag(ActivityFlags.ClearTask);
            if (!clear && Reuse(intent)) return;
            var below = Activities;
            foreach (var old in below) MoveTo(old, Math.Min(old.State, 2));

            var activity = (Activity)Activator.CreateInstance(intent.ComponentType, true)!;
            activity.Intent = intent;
            if (requestCode >= 0)
            {
                activity.ResultTo = from;
                activity.RequestCode = requestCode;
            }
            lock (_stack) _stack.Add(activity);
            Report("activity", $"start {intent.ComponentType.Name}");
            activity.State = 1;
            activity.OnCreate(null);
            if (!activity.IsFinishing) MoveTo(activity, 3);

            foreach (var old in below)
                if (clear) Destroy(old);
                else MoveTo(old, 1);
        }

        /// <summary>
        /// The launch modes and flags that hand the intent to a running instance (OnNewIntent) rather than a new
        /// one: singleTask and singleInstance, ClearTop (those above it finish), singleTop when it is on top.
        /// ClearTop alone, on a standard activity, finishes the instance too and a new one starts.
        /// </summary>
        private static bool Reuse(Intent intent)
        {
            var existing = Activities.LastOrDefault(a => a.GetType() == intent.ComponentType && !a.IsFinishing);
            if (existing == null) return false;
            var mode = intent.ComponentType.GetCustomAttributes(typeof(ActivityAttribute), true).OfType<ActivityAttribute>().FirstOrDefault()?.LaunchMode ?? Android.Content.PM.LaunchMode.Multiple;
            var singleTop = mode == Android.Content.PM.LaunchMode.SingleTop || intent.Flags.HasFlag(ActivityFlags.SingleTop);
            var clearTop = intent.Flags.HasFlag(ActivityFlags.ClearTop);
            foreach (var above in Activities.SkipWhile(a => a != existing).Skip(1))
                if (clearTop || mode >= Android.Content.PM.LaunchMode.SingleTask) above.Finish();
            if (clearTop && !singleTop && mode == Android.Content.PM.LaunchMode.Multiple) existing.Finish();
            if (existing.IsFinishing || (!clearTop && mode < Android.Content.PM.LaunchMode.SingleTask && (!singleTop || existing != Current))) return false;
            var resumed = existing.State == 3;
            if (resumed) MoveTo(existing, 2);
            existing.OnNewIntent(intent);
            if (resumed) MoveTo(existing, 3);
            return true;
        }

        /// <summary>Finishing is posted; the activity below (if any) restarts, gets the result, then resumes.</summary>
        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing) return;
            activity.IsFinishing = true;
            new Handler(Looper.MainLooper).Post(() =>
            {
                var wasTop = Activities.LastOrDefault() == activity;
                MoveTo(activity, Math.Min(activity.State, 2));
                lock (_stack) _stack.Remove(activity);
                var next = wasTop ? Current : null;
                if (next != null) MoveTo(next, 2);
                if (activity.ResultTo is { IsDestroyed: false } to)
                    to.OnActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                if (next != null) MoveTo(next, 3);
                Destroy(activity);
            });
        }

        private static void Destroy(Activity activity)
        {
            if (activity.State < 0) return;
            MoveTo(activity, 1);
            lock (_stack) _stack.Remove(activity);
            activity.OnDestroy();
            activity.State = -1;
            foreach (var dialog in Dialogs.Where(d => d.Context == activity)) dialog.Dismiss(); // its windows go with it
            Report("activity", $"destroyed {activity.GetType().Name}");
        }

        /// <summary>Runs lifecycle methods until the activity is at the level (1 created, 2 started, 3 resumed).</summary>
        private static void MoveTo(Activity activity, int level)
        {
            while (activity.State > 0 && activity.State < level)
            {
                if (activity.State == 1)
                {
                    if (activity.WasStopped) activity.OnRestart();
                    activity.OnStart();
                }
                else
                {
                    activity.OnResume();
                }
                activity.State++;
            }
            while (activity.State > level)
            {
                if (activity.State == 3) activity.OnPause();
                else
                {
                    activity.OnStop();
                    activity.WasStopped = true;
                    if (!activity.IsFinishing) activity.OnSaveInstanceState(new Bundle());
                }
                activity.State--;
            }
        }

        /// <summary>The intents started that name no activity of the app, oldest first.</summary>
        public static IReadOnlyList<Intent> Requests { get { lock (_requests) return _requests.Select(r => r.intent).ToList(); } }

        /// <summary>
        /// Answers the last intent started for a result outside the app (e.g. a picked image: data with the
        /// file's Uri): the activity gets OnActivityResult; waits until the UI thread is idle.
        /// </summary>
        public static void Answer(Result result, Intent data)
        {
            (Intent intent, Activity from, int requestCode) request;
            lock (_requests)
            {
                request = _requests.LastOrDefault(r => r.from != null);
                if (request.from == null) throw new InvalidOperationException("No intent waits for a result");
                _requests.Remove(request);
            }
            Run(() => request.from.OnActivityResult(request.requestCode, result, data));
            WaitIdle();
        }

        // ---- dialogs

        /// <summary>The dialogs showing, oldest first.</summary>
        public static IReadOnlyList<Dialog> Dialogs { get { lock (_dialogs) return _dialogs.ToList(); } }

        internal static void Opened(Dialog dialog) { lock (_dialogs) _dialogs.Add(dialog); }
        internal static void Closed(Dialog dialog) { lock (_dialogs) _dialogs.Remove(dialog); }

        /// <summary>Presses a dialog's button on the UI thread and waits until the UI thread is idle.</summary>
        public static void Press(AlertDialog dialog, DialogButtonType which)
        {
            Run(() => dialog.Press(which));
            WaitIdle();
        }

        // ---- broadcasts and device state

        internal static void RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (_receivers) _receivers.Add((context, receiver, filter));
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (_receivers) _receivers.RemoveAll(r => r.receiver == receiver);
        }

        /// <summary>Delivers the intent to each receiver registered for its action, on the UI thread.</summary>
        internal static void SendBroadcast(Intent intent)
        {
            List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> receivers;
            lock (_receivers) receivers = _receivers.Where(r => r.filter.HasAction(intent.Action)).ToList();
            foreach (var (context, receiver, _) in receivers)
                new Handler(Looper.MainLooper).Post(() => receiver.OnReceive(context, intent));
        }

        public static bool Connected { get; private set; } = true;

        /// <summary>Switches the network on or off: receivers get CONNECTIVITY_ACTION; waits until the UI thread is idle.</summary>
        public static void SetConnected(bool connected)
        {
            Connected = connected;
            Report("network", connected ? "connected" : "disconnected");
            SendBroadcast(new Intent(ConnectivityManager.ConnectivityAction));
            WaitIdle();
        }

        internal static Java.Lang.Object SystemService(string name)
        {
            lock (_services)
            {
                if (_services.TryGetValue(name, out var service)) return service;
                service = name switch
                {
                    Context.ConnectivityService => new ConnectivityManager(),
                    Context.BluetoothService => new BluetoothManager(),
                    Context.InputMethodService => new InputMethodManager(),
                    Context.NotificationService => new NotificationManager(),
                    Context.LocationService => new Android.Locations.LocationManager(),
                    Context.AlarmService => new AlarmManager(),
                    _ => null,
                };
                if (service != null) _services[name] = service;
                return service;
            }
        }
    }
}
