// Stand-in for Android.App: Application, Activity (lifecycle methods as Android has them, dispatched to the
// application's activity lifecycle callbacks from the base methods), Dialog, AlertDialog, ProgressDialog, the
// manifest attributes and ActivityManager (the process's importance). Android.App.Host (Host.cs) does the
// host's part: it creates activities and runs their lifecycles. Dialogs appear on the host's output and can be
// pressed through the host.
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Activity lifecycle methods forward to the callbacks registered on the running Application,
    /// and Dispatch copies that list under its lock, so a callback may register or unregister
    /// others during a dispatch. Dialogs record each show and close with the host and add a text
    /// line built from the title, message, visible texts, buttons and items. AlertDialog.Builder
    /// only records its settings; Create applies them to a new dialog.
    /// </summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    public class Application : ContextWrapper
    {
        private static Application _default;
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new();

        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        /// <summary>The running application; a plain one before the host starts an app.</summary>
        public static Context Context => Host.App ?? (_default ??= new Application());

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (_callbacks) _callbacks.Add(callback); }
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (_callbacks) _callbacks.Remove(callback); }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] callbacks;
            lock (_callbacks) callbacks = _callbacks.ToArray();
            foreach (var callback in callbacks) call(callback);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public class Activity : ContextWrapper
    {
        private Window _window;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) { }

        // The host's bookkeeping: lifecycle level (0 new, 1 created, 2 started, 3 resumed, -1 destroyed) and
        // where a result goes.
        internal int State;
        internal bool WasStopped;
        internal Activity ResultTo;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;

        public Intent Intent { get; set; }
        public Application Application => Host.App;
        public Window Window => _window ??= new Window(this);
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public View CurrentFocus => Window.DecorView.FindFocus();
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed => State < 0;
        public string Title { get; set; }
        /// <summary>
        /// Always null in this stub, unlike Android, which gives the parent activity of an embedded
        /// child.
        /// </summary>
        public Activity Parent => null;
        public override Context ApplicationContext => Application ?? Application.Context;

        protected internal virtual void OnCreate(Bundle savedInstanceState) => Host.App?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        protected internal virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnRestart() { }
        protected internal virtual void OnStart() => Host.App?.Dispatch(c => c.OnActivityStarted(this));
        protected internal virtual void OnResume() => Host.App?.Dispatch(c => c.OnActivityResumed(this));
        protected internal virtual void OnPause() => Host.App?.Dispatch(c => c.OnActivityPaused(this));
        protected internal virtual void OnStop() => Host.App?.Dispatch(c => c.OnActivityStopped(this));
        protected internal virtual void OnDestroy() => Host.App?.Dispatch(c => c.OnActivityDestroyed(this));
        protected internal virtual void OnSaveInstanceState(Bundle outState) => Host.App?.Dispatch(c => c.OnActivitySaveInstanceState(this, outState));
        protected internal virtual void OnNewIntent(Intent intent) { }
        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        /// <summary>Back: finishes the activity (FragmentActivity pops its back stack first).</summary>
        public virtual void OnBackPressed() => Finish();

        /// <summary>Back pressed on the keyboard: OnBackPressed, as Android does when nothing handles the key.</summary>
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Back acts on key down here; Android's base Activity only starts tracking the key on
            // key down and calls OnBackPressed on key up.
            if (keyCode != Keycode.Back) return false;
            OnBackPressed();
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        /// <summary>
        /// Does nothing in this stub, unlike Android, which rebuilds the options menu.
        /// </summary>
        public void InvalidateOptionsMenu() { }

        public virtual void Finish() => Host.Finish(this);

        /// <summary>Finishes this activity and those below it.</summary>
        public void FinishAffinity()
        {
            foreach (var activity in Host.Activities.TakeWhile(a => a != this)) activity.Finish();
            Finish();
        }

        /// <summary>
        /// Always returns true and leaves the window unchanged, unlike Android, which applies the
        /// feature, returns whether it is supported and throws once content has been added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public override void StartActivity(Intent intent) => Host.StartActivity(intent, this, -1);

        public void StartActivityForResult(Intent intent, int requestCode) => Host.StartActivity(intent, this, requestCode);

        /// <summary>Permissions are granted: the answer comes back on the UI thread.</summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Permission.Granted).ToArray()));

        /// <summary>
        /// Always false in this stub; Android can give true after the user has denied the
        /// permission.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public virtual void SetContentView(View view)
        {
            var decor = (ViewGroup)Window.DecorView;
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>Runs at once on the UI thread, else is posted to it.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper) action();
            else new Handler(Looper.MainLooper).Post(action);
        }
    }

    /// <summary>A dialog window; Show and Dismiss appear on the host's output and in Host.Dialogs.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private IDialogInterfaceOnShowListener _onShow;
        private IDialogInterfaceOnDismissListener _onDismiss;
        private IDialogInterfaceOnCancelListener _onCancel;

        public Dialog(Context context) { Context = context; Window = new Window(context); }

        public Context Context { get; }
        public Window Window { get; }
        public string Title { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }

        public event EventHandler ShowEvent;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        protected virtual string Kind => "dialog";

        public virtual void SetTitle(string title) => Title = title;
        public void SetTitle(int titleId) => SetTitle(Context.Resources.GetString(titleId));
        public void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// The setting is ignored in this stub; Android records it and cancels the dialog on a
        /// touch outside its window.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }

        public void SetContentView(View view)
        {
            var decor = (ViewGroup)Window.DecorView;
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        public void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null));

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) => _onShow = listener;
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _onDismiss = listener;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _onCancel = listener;

        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            Host.Opened(this);
            Host.Report(Kind, Describe());
            // As on Android, the show listener runs from the UI thread's queue, after Show returns.
            Window.DecorView.Post(() =>
            {
                _onShow?.OnShow(this);
                ShowEvent?.Invoke(this, EventArgs.Empty);
            });
            Window.DecorView.Post(Window.DecorView.LayoutAll);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Host.Closed(this);
            Host.Report(Kind, $"closed: {Title}");
            _onDismiss?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same as Dismiss in this stub, unlike Android, where Hide only hides the window, keeps
        /// the dialog showing and runs no dismiss listener.
        /// </summary>
        public void Hide() => Dismiss();

        public void Cancel()
        {
            _onCancel?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>The title, then the texts its content view shows ("'text'").</summary>
        protected virtual string Describe() => string.Join(" ", new[] { Title }.Concat(Texts(Window.DecorView)).Where(s => !string.IsNullOrEmpty(s)));

        private static IEnumerable<string> Texts(View view) =>
            view.Visibility != ViewStates.Visible ? [] : view is TextView t ? [t.Text == "" ? null : $"'{t.Text}'"]
            : view is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => Texts(g.GetChildAt(i))) : [];
    }

    /// <summary>A dialog with a title, message, up to three buttons or a list of items.</summary>
    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, Button> _buttons = new();
        private string[] _items;
        private EventHandler<DialogClickEventArgs> _onItem;

        protected AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; }
        public IReadOnlyList<string> Items => _items ?? [];
        public int Icon { get; private set; }

        public void SetMessage(string message) => Message = message;
        public void SetIcon(int iconId) => Icon = iconId;

        /// <summary>The button for a DialogButtonType, or null when the dialog has none.</summary>
        public Button GetButton(int whichButton) => _buttons.GetValueOrDefault(whichButton);

        /// <summary>Stand-in only, for the host: taps a button (its handler runs, then the dialog closes).</summary>
        public void Press(DialogButtonType which) =>
            (GetButton((int)which) ?? throw new InvalidOperationException($"The dialog has no {which} button")).PerformClick();

        /// <summary>Stand-in only, for the host: taps an item of the list (its handler runs with the index, then the dialog closes).</summary>
        public void Choose(int index)
        {
            _onItem?.Invoke(this, new DialogClickEventArgs(index));
            Dismiss();
        }

        private protected void AddButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (_, _) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs((int)which));
                Dismiss();
            };
            _buttons[(int)which] = button;
        }

        protected override string Describe()
        {
            var text = string.Join(": ", new[] { Title, Message }.Where(s => !string.IsNullOrEmpty(s)));
            if (((ViewGroup)Window.DecorView).ChildCount > 0) text = base.Describe();
            foreach (var (_, button) in _buttons.OrderBy(b => -b.Key)) text += $" [{button.Text}]";
            if (_items != null) text += " " + string.Join(" ", _items.Select((item, i) => $"{i}) {item}"));
            return text;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private string _title, _message;
            private bool _cancelable = true;
            private int _icon;
            private View _view;
            private string[] _items;
            private EventHandler<DialogClickEventArgs> _onItem;
            private readonly List<(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)> _buttons = new();

            public Builder(Context context) { _context = context; }

            public Context Context => _context;

            public Builder SetTitle(string title) { _title = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(_context.Resources.GetString(titleId));
            public Builder SetMessage(string message) { _message = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(_context.Resources.GetString(messageId));
            public Builder SetCancelable(bool cancelable) { _cancelable = cancelable; return this; }
            public Builder SetIcon(int iconId) { _icon = iconId; return this; }
            public Builder SetView(View view) { _view = view; return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { _items = items; _onItem = handler; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons.Add((DialogButtonType.Positive, text, handler)); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons.Add((DialogButtonType.Negative, text, handler)); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons.Add((DialogButtonType.Neutral, text, handler)); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                dialog.SetTitle(_title);
                dialog.SetMessage(_message);
                dialog.SetCancelable(_cancelable);
                dialog.SetIcon(_icon);
                if (_view != null) dialog.SetContentView(_view);
                dialog._items = _items;
                dialog._onItem = _onItem;
                foreach (var (which, text, handler) in _buttons) dialog.AddButton(which, text, handler);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    /// <summary>A progress dialog; it appears on the host's output as "[progress] ...".</summary>
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        protected override string Kind => "progress";
        public bool Indeterminate { get; set; } = true;
        public int Progress { get; set; }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var dialog = new ProgressDialog(context);
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
        public string Icon { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public bool UsesCleartextTraffic { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
        public string[] DataSchemes { get; set; }
        public bool AutoVerify { get; set; }
        public int Priority { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }
}

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
        Keyboard = 16,
        KeyboardHidden = 32,
        Locale = 4,
        UiMode = 512,
    }
}

namespace Android.App
{
    public enum Importance
    {
        Foreground = 100,
        Visible = 200,
        Cached = 400,
    }

    /// <summary>The app's process: foreground while an activity is resumed, visible while one is started.</summary>
    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// Importance here comes only from the current activity's lifecycle level: 3 (resumed)
        /// gives Foreground (100), 2 (started) gives Visible (200), and anything else, including no
        /// current activity, gives Cached (400). Android has the system report the whole process's
        /// importance.
        /// </summary>
        public static void GetMyMemoryState(RunningAppProcessInfo outState) =>
            outState.Importance = Host.Current?.State switch { 3 => Importance.Foreground, 2 => Importance.Visible, _ => Importance.Cached };

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; set; }
        }
    }
}
