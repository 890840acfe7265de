// The HOST's part of running the parking app here, not app logic: what Android's launcher and a person at the
// phone do around the app. It creates DorriBexApp on the Android stand-in (Host.Start runs its OnCreate), points
// the app's URL settings at the backend stand-in through the app's own settings repository while they are the
// code's defaults (a fresh install, or after a log out put them back; an environment a sign-in moved to stays),
// starts Splash (the MainLauncher activity) with a launcher's Intent, and then prints the screen after each step and
// takes typed commands. Screens, navigation, services and syncs run in the app's own classes.
//
// Usage:
//   dotnet run --project stubs/DorriBex.App.Host -- --api http://127.0.0.1:5090
// The device's folders (the app's database with its settings and sign-in) are under $DORRIBEX_ANDROID_HOME
// (default /tmp/dorribex-android): remove that folder for a fresh install.
//
// Commands, one a line. A view is named by its id name; A/B is view B inside view A, A/N child N of A (the screen
// shows a view with no id name as #N), LIST/N row N of a list.
//   show                 print the screen again
//   tap VIEW             tap a view (a list row: tap LIST/N)
//   type VIEW [TEXT]     type TEXT into a text field, or into the first one inside VIEW (no TEXT: clear it)
//   pick N               pick entry N of the top dialog's list (its items, or the rows of the list in it)
//   pick VIEW N          pick row N of list VIEW, or suggestion N of the drop-down text field VIEW
//   refresh [VIEW]       pull to refresh (VIEW, or the screen's first swipe-refresh layout)
//   back                 press back (an open dialog that can be cancelled is cancelled)
//   press BUTTON         press the top dialog's button: positive, negative, neutral or the button's text
//   scan TEXT            hold a code with TEXT in front of the scanner
//   push TYPE [force]    the server's push message: a notification TYPE (e.g. VehiclesDirtiedNotification) for the
//                        signed-in user, delivered through Firebase to the app's messaging service (force: its Force set)
//   marker N|window      tap marker N of the map on the screen (its info window shows), or tap the info window
//   answer FILE|cancel   answer the app's image pick or capture with the picture in FILE, or cancel it
//   set VALUE            set the top date or time picker dialog to VALUE (2027-01-31 or 14:30); then press positive
//   wait [SECONDS]       let the app work (default 5 s), then print the screen
//   quit
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Activities;

var api = args.SkipWhile(a => a != "--api").Skip(1).FirstOrDefault() ?? "http://127.0.0.1:5090";
var ids = typeof(_Microsoft.Android.Resource.Designer.ResourceConstant.Id).GetFields()
    .Where(f => f.IsLiteral).GroupBy(f => (int)f.GetRawConstantValue()!).ToDictionary(g => g.Key, g => g.First().Name);
var seen = 0;

Host.Start<DorriBexApp>();
PointAtBackend();
Host.StartActivity(new Intent(Application.Context, typeof(Splash))
{
    Action = "android.intent.action.MAIN",
    Categories = new List<string> { "android.intent.category.LAUNCHER" },
    Flags = ActivityFlags.NewTask,
});
Settle(30);

while (Console.ReadLine() is { } line)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    string Word(int i) => words.Length > i ? words[i] : null;
    try
    {
        PointAtBackend();
        switch (words[0])
        {
            case "show": break;
            case "quit": Environment.Exit(0); break;
            case "tap":
                var tapped = Find(Word(1));
                if (!Host.Run(() => tapped.PerformClick())) Console.WriteLine("(nothing happens: the view is disabled or has no click handler)");
                break;
            case "type":
                var field = Find(Word(1));
                var edit = field as TextView ?? Tree(field).OfType<EditText>().FirstOrDefault() ?? throw new ArgumentException($"{Word(1)} holds no text field");
                Host.Run(() =>
                {
                    edit.RequestFocus();
                    edit.Text = Word(2) ?? "";
                });
                break;
            case "pick":
                var n = int.Parse(words[^1]);
                var top = words.Length > 2 ? null : Host.Dialogs.LastOrDefault() ?? throw new ArgumentException("No dialog is open");
                var picked = top == null ? Find(Word(1)) : top is AlertDialog { Items.Count: > 0 } ? null
                    : Tree(top.Window.DecorView).OfType<RecyclerView>().FirstOrDefault() ?? throw new ArgumentException("The dialog has no list");
                if (picked == null) Host.Run(() => ((AlertDialog)top).Choose(n));
                else if (picked is AppCompatAutoCompleteTextView drop)
                    Host.Run(() => drop.Text = drop.Adapter.GetType().GetMethod("GetItem")!.Invoke(drop.Adapter, [n])!.ToString());
                else if (!Host.Run(() => (picked as ViewGroup)?.GetChildAt(n)?.PerformClick() ?? throw new ArgumentException($"There is no row {n}")))
                    Console.WriteLine("(nothing happens: the row has no click handler)");
                break;
            case "refresh":
                var swipe = (words.Length > 1 ? Find(Word(1)) : Roots().SelectMany(Tree).FirstOrDefault(v => v is SwipeRefreshLayout)) as SwipeRefreshLayout
                    ?? throw new ArgumentException("No swipe-refresh layout on the screen");
                Host.Run(swipe.PullToRefresh);
                break;
            case "back":
                Host.Back();
                break;
            case "press":
                var dialog = Host.Dialogs.LastOrDefault() as AlertDialog ?? throw new ArgumentException("No alert dialog is open");
                var which = Enum.GetValues<DialogButtonType>().FirstOrDefault(b =>
                    string.Equals(b.ToString(), Word(1), StringComparison.OrdinalIgnoreCase) || dialog.GetButton((int)b)?.Text == line.Trim()[6..].Trim());
                Host.Press(dialog, which == 0 ? throw new ArgumentException($"The dialog has no button {Word(1)}") : which);
                break;
            case "scan":
                Mobile.BarcodeScanner.Droid.ZXingScannerFragmentX.ShowCode(line.Trim()[5..].Trim());
                break;
            case "push":
                var settings = DorriBexApp.ServiceProvider.GetRequiredService<ISettingsRepository>();
                var noteType = typeof(DorriBex.Common.Mobile.Application.UserLib.Notification.NotificationBase);
                var note = (DorriBex.Common.Mobile.Application.UserLib.Notification.NotificationBase)Activator.CreateInstance(
                    noteType.Assembly.GetType($"{noteType.Namespace}.{Word(1)}") ?? throw new ArgumentException($"No notification {Word(1)}"));
                (note.UserGuid, note.Environment) = (settings.User_Guid, settings.Environment);
                if (Word(2) == "force") note.GetType().GetProperty("Force")?.SetValue(note, true);
                var json = DorriBexApp.ServiceProvider.GetRequiredService<DorriBex.Common.TransportLib.Interfaces.ICustomSerialization>().SerializeObject(note);
                Firebase.Messaging.FirebaseMessaging.Send(new Firebase.Messaging.RemoteMessage(new Dictionary<string, string> { ["Notification"] = json }));
                break;
            case "marker":
                var map = Android.Gms.Maps.GoogleMap.Last ?? throw new ArgumentException("No map is shown");
                if (Word(1) == "window") map.ClickInfoWindow();
                else map.Click(map.Markers.ElementAtOrDefault(int.Parse(Word(1))) ?? throw new ArgumentException($"There is no marker {Word(1)}"));
                break;
            case "answer":
                var asked = Host.Requests.LastOrDefault() ?? throw new ArgumentException("Nothing waits for an answer");
                var picture = Word(1) is null or "cancel" ? null : Path.GetFullPath(Word(1));
                if (picture != null && asked.Extras?.Get("output") is Android.Net.Uri output) File.Copy(picture, output.Path, true); // a capture: the camera writes the file
                Host.Answer(picture == null ? Result.Canceled : Result.Ok, picture == null ? null : new Intent { Data = Android.Net.Uri.Parse("file://" + picture) });
                break;
            case "set":
                var picker = Host.Dialogs.LastOrDefault();
                if (picker is DatePickerDialog date && DateTime.TryParse(Word(1), out var day)) Host.Run(() => date.UpdateDate(day.Year, day.Month - 1, day.Day));
                else if (picker is TimePickerDialog time && TimeSpan.TryParse(Word(1), out var hour)) Host.Run(() => time.UpdateTime(hour.Hours, hour.Minutes));
                else throw new ArgumentException("No date or time picker is open, or the value is not a date or time");
                break;
            case "wait":
                Thread.Sleep(TimeSpan.FromSeconds(words.Length > 1 ? double.Parse(Word(1)) : 5));
                break;
            default:
                Console.WriteLine("commands: show, tap VIEW, type VIEW [TEXT], pick [VIEW] N, refresh [VIEW], back, press BUTTON, scan TEXT, push TYPE [force], marker N|window, answer FILE|cancel, set VALUE, wait [SECONDS], quit");
                continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"(error: {(e is ArgumentException ? e.Message : e.ToString())})");
    }
    Settle(30);
}

// The app's URL settings name the backend stand-in while they are the code's defaults (again after a log out has put
// them back); an environment the app moved to at a sign-in stays.
void PointAtBackend() => Host.Run(() =>
{
    var settings = DorriBexApp.ServiceProvider.GetRequiredService<ISettingsRepository>();
    if (settings.ApiServiceUrl == (string)settings.GetType().GetProperty("DefaultApiUrl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.GetValue(settings))
        settings.ApiServiceUrl = settings.DiagnosticLogUploadUrl = settings.EventLogUploadUrl = settings.DetectionLogUrl = settings.SiteInfoUrl = api;
});

// Waits until the screen has stayed the same for 2 s, but for its numbers (a dialog's countdown), and no progress
// shows, or the time is up; then prints it with the toasts shown since the last print.
void Settle(double seconds)
{
    var end = DateTime.UtcNow.AddSeconds(seconds);
    var (last, since) = ((string)null, DateTime.UtcNow);
    while (DateTime.UtcNow < end)
    {
        Host.WaitIdle();
        var (now, busy) = Host.Run(() => (Screen(), Host.Dialogs.Any(d => d is ProgressDialog || Tree(d.Window.DecorView).Any(v => v is ProgressBar))));
        var changed = System.Text.RegularExpressions.Regex.Replace(now, @"\d+", "") != System.Text.RegularExpressions.Regex.Replace(last ?? "", @"\d+", "");
        last = now;
        if (changed) since = DateTime.UtcNow;
        else if (DateTime.UtcNow - since > TimeSpan.FromSeconds(2) && !busy) break;
        Thread.Sleep(250);
    }
    var output = Host.Output;
    var toasts = output.Skip(seen).Where(l => l.StartsWith("[toast]")).ToList();
    seen = output.Count;
    Console.WriteLine(last + string.Concat(toasts.Select(t => $"  {t}\n")) + (DateTime.UtcNow >= end ? "(still busy)\n" : "") + "> ");
}

// The activity, its fragment on top, each view with an id or a text, and the open dialogs with theirs.
string Screen()
{
    var activity = Host.Current;
    var fragment = (activity as FragmentActivity)?.SupportFragmentManager.Fragments.LastOrDefault(f => f is not DialogFragment);
    var text = new StringBuilder($"== {activity?.GetType().Name ?? "(no activity)"}{(fragment == null ? "" : " > " + fragment.GetType().Name)}\n");
    if (activity != null) Print(text, activity.Window.DecorView, 1);
    if (fragment?.ChildFragmentManager.Fragments.Any(f => f is Android.Gms.Maps.SupportMapFragment) == true && Android.Gms.Maps.GoogleMap.Last is { } map)
    {
        text.Append("-- map, markers:" + string.Concat(map.Markers.Select((m, i) => $" {i}) {m.Title}")) + (map.InfoWindowMarker is { } shown ? $"; info window of {shown.Title}:" : "") + "\n");
        if (map.InfoWindow != null) Print(text, map.InfoWindow, 1);
    }
    foreach (var dialog in Host.Dialogs)
    {
        text.Append($"-- {dialog.GetType().Name} {dialog.Title}");
        if (dialog is AlertDialog alert)
        {
            text.Append(alert.Message is { Length: > 0 } message ? $": {message}" : "");
            foreach (var button in Enum.GetValues<DialogButtonType>().Where(b => alert.GetButton((int)b) != null))
                text.Append($" [{alert.GetButton((int)button).Text}]({button.ToString().ToLower()})");
            text.Append(string.Concat(alert.Items.Select((item, i) => $" {i}) {item}")));
        }
        Print(text.Append('\n'), dialog.Window.DecorView, 1);
    }
    return text.ToString();
}

void Print(StringBuilder text, View view, int depth)
{
    var name = ids.GetValueOrDefault(view.Id);
    var value = (view as TextView)?.Text is { Length: > 0 } t ? t : null;
    var row = view.Parent is RecyclerView list ? list.IndexOfChild(view) : -1;
    var line = row >= 0 || name != null || value != null;
    if (line)
    {
        text.Append(new string(' ', depth * 2)).Append(row >= 0 ? $"[{row}] " : "").Append(name ?? (row >= 0 ? "-" : $"#{(view.Parent as ViewGroup)?.IndexOfChild(view)}")).Append(' ').Append(view.GetType().Name);
        if (value != null) text.Append($" '{(value.Length > 100 ? value[..100] + "..." : value).Replace("\n", "\\n")}'");
        if (view is EditText { Text: "", Hint.Length: > 0 } hinted) text.Append($" hint='{hinted.Hint}'");
        if (view is TextView { Error.Length: > 0 } error) text.Append($" error='{error.Error}'");
        if (view.Visibility != ViewStates.Visible) text.Append(' ').Append(view.Visibility.ToString().ToLower());
        if (!view.Enabled) text.Append(" disabled");
        if (view is CompoundButton compound) text.Append(compound.Checked ? " checked" : " unchecked");
        if (view is SwipeRefreshLayout { Refreshing: true }) text.Append(" refreshing");
        if (view is AppCompatAutoCompleteTextView { Adapter: { Count: > 0 } adapter })
            text.Append(" suggestions:" + string.Concat(Enumerable.Range(0, adapter.Count).Select(i => $" {i}) {adapter.GetType().GetMethod("GetItem")!.Invoke(adapter, [i])}")));
        text.Append('\n');
    }
    if (view.Visibility == ViewStates.Visible && view is ViewGroup group)
        for (var i = 0; i < group.ChildCount; i++) Print(text, group.GetChildAt(i), depth + (line ? 1 : 0));
}

// The view a person can touch: searched in the open dialogs (top first), then in the activity; shown views first.
View Find(string path)
{
    if (path == null) throw new ArgumentException("Name a view");
    return Host.Run(() => Roots().Select(root => path.Split('/').Aggregate(root, (view, part) => view == null ? null
            : int.TryParse(part, out var n) ? (view as ViewGroup)?.GetChildAt(n)
            : Tree(view).Skip(1).Where(v => ids.GetValueOrDefault(v.Id) == part).OrderBy(v => !v.IsShown).FirstOrDefault()))
        .FirstOrDefault(v => v != null)) ?? throw new ArgumentException($"No view {path} on the screen");
}

IEnumerable<View> Roots() => Host.Dialogs.Reverse().Select(d => d.Window.DecorView).Append(Host.Current?.Window.DecorView).Where(v => v != null);

// A view and all inside it, breadth first.
IEnumerable<View> Tree(View root)
{
    var queue = new Queue<View>([root]);
    while (queue.TryDequeue(out var view))
    {
        yield return view;
        if (view is ViewGroup group)
            for (var i = 0; i < group.ChildCount; i++) queue.Enqueue(group.GetChildAt(i));
    }
}
