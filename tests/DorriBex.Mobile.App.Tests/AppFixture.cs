using System.Globalization;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using DorriBex.AppBackend;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Views;
using Xunit;

namespace DorriBex.Mobile.App.Tests;

// The app started once per test process, as the device starts it: DorriBexApp on the Android host
// stand-in, its API pointed at the backend stand-in (in-process, with its example seed), the splash
// screen, then the seed user signed in on the login screen.
public sealed class AppFixture : IAsyncLifetime
{
    public const string Email = "driver@example.com";
    public AppBackend.AppBackend Backend;
    string _home;

    public T Get<T>() => DorriBexApp.ServiceProvider.GetRequiredService<T>();

    /// <summary>The app's store, in a scope of its own.</summary>
    public IDBRepository Repo() => Get<IServiceScopeFactory>().CreateScope().ServiceProvider.GetRequiredService<IDBRepository>();

    /// <summary>The user's account as the backend stand-in holds it (the seed user's by default).</summary>
    public AppBackend.Account Account(string email = Email)
    {
        lock (Backend.State) return Backend.State.Accounts.Single(a => a.Details.Email == email);
    }

    public async Task InitializeAsync()
    {
        _home = Directory.CreateTempSubdirectory("dorribex-app-").FullName;
        Environment.SetEnvironmentVariable("DORRIBEX_ANDROID_HOME", _home);
        CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Backend = await AppBackend.AppBackend.StartAsync(Path.Combine(AppContext.BaseDirectory, "backend-seed.example.json"), logDir: Path.Combine(_home, "backend-logs"));
        Host.Start<DorriBexApp>();
        Get<ISettingsRepository>().ApiServiceUrl = Backend.Url;
        Host.StartActivity(new Intent(Host.App, typeof(Splash)));
        SignIn();
        WaitFor(() => Calls("V2/Sync/LocStrings").Count() >= 2 && Calls("V1/Sync/Alerts").Any(), "the first syncs", 30);
    }

    /// <summary>The seed user signs in on the login screen, and the app goes home.</summary>
    public void SignIn()
    {
        Host.Run(() =>
        {
            var screen = Host.Current;
            screen.FindViewById<TextInputView>(Resource.Id.EmailInput).FindViewById<EditText>(Resource.Id.text_field).Text = Email;
            screen.FindViewById<TextInputView>(Resource.Id.PasswordInput).FindViewById<EditText>(Resource.Id.text_field).Text = "parking123";
            screen.FindViewById<Button>(Resource.Id.SignInButton).PerformClick();
        });
        WaitFor(() => Get<IAppContext>().UserLoggedIn && Host.Current is MainActivity, "sign-in");
    }

    /// <summary>The view with the id: in the top dialog that holds one, else on the current screen.</summary>
    public static T View<T>(int id) where T : View => Host.Run(() =>
        Host.Dialogs.Reverse().Select(d => d.Window.DecorView.FindViewById<T>(id)).FirstOrDefault(v => v != null) ?? Host.Current.FindViewById<T>(id));

    /// <summary>A person taps the view; waits until the UI thread is idle.</summary>
    public static void Tap(int id)
    {
        Host.Run(() => View<View>(id).PerformClick());
        Host.WaitIdle();
    }

    /// <summary>A person types the text into the view, or into the first text field inside it.</summary>
    public static void Type(int id, string text)
    {
        Host.Run(() =>
        {
            var edit = Tree(View<View>(id)).OfType<EditText>().First();
            edit.RequestFocus();
            edit.Text = text;
        });
        Host.WaitIdle();
    }

    /// <summary>A person taps row N of the list (or of the list in the top dialog, with no id).</summary>
    public static void Pick(int row, int list = 0)
    {
        if (list == 0) WaitFor(() => Host.Dialogs.Count > 0, "a dialog");
        Host.Run(() => (list != 0 ? View<ViewGroup>(list) : Tree(Host.Dialogs.Last().Window.DecorView).OfType<AndroidX.RecyclerView.Widget.RecyclerView>().First()).GetChildAt(row).PerformClick());
        Host.WaitIdle();
    }

    /// <summary>The message of the alert the app shows next.</summary>
    public static string Alert()
    {
        WaitFor(() => Host.Dialogs.LastOrDefault() is AlertDialog, "an alert");
        return ((AlertDialog)Host.Dialogs.Last()).Message;
    }

    public static void Ok() => Host.Press((AlertDialog)Host.Dialogs.Last(), DialogButtonType.Positive);

    /// <summary>The texts of the views with the id in each row of the list.</summary>
    public static string[] Rows(int list, int id) => Host.Run(() =>
        Tree(View<View>(list)).Skip(1).Where(v => v.Id == id).Select(v => ((TextView)v).Text).ToArray());

    /// <summary>The view and each view inside it.</summary>
    public static IEnumerable<View> Tree(View view) =>
        new[] { view }.Concat(view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Tree(group.GetChildAt(i))) : []);

    /// <summary>Back to the home page as a person gets there: dialogs and other screens closed, then home.</summary>
    public static void Home()
    {
        for (var i = 0; i < 10 && (Host.Dialogs.Count > 0 || Host.Current is not MainActivity); i++)
        {
            Host.Back();
            Host.WaitIdle();
        }
        Host.Run(() => ((MainActivity)Host.Current).Navigate_Home());
        Host.WaitIdle();
    }

    /// <summary>The requests the app sent to a backend path (since the time), oldest first.</summary>
    public IEnumerable<JToken> Calls(string path, DateTime since = default)
    {
        lock (Backend.State) return Backend.State.Calls.Where(c => c.Path == path && c.Time >= since).Select(c => (JToken)c.Request).ToList();
    }

    public static void WaitFor(Func<bool> done, string what, int seconds = 15)
    {
        for (var i = 0; i < seconds * 20 && !done(); i++) Thread.Sleep(50);
        Host.WaitIdle();
        Assert.True(done(), $"waited for {what}; the host showed: {string.Join(" | ", Host.Output.TakeLast(12))}");
    }

    public async Task DisposeAsync()
    {
        await Backend.DisposeAsync();
        try { Directory.Delete(_home, true); } catch (IOException) { }
    }
}

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppFixture> { }
