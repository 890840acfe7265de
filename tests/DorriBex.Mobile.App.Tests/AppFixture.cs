using System.Globalization;
using Android.App;
using Android.Content;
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

    /// <summary>The requests the app sent to a backend path, oldest first.</summary>
    public IEnumerable<JToken> Calls(string path)
    {
        lock (Backend.State) return Backend.State.Calls.Where(c => c.Path == path).Select(c => (JToken)c.Request).ToList();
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
