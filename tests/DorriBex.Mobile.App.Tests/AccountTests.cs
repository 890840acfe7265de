/*
 * Drives the Android user app through its account screens in the shared App fixture. Taps and
 * typed text stand in for the user. Each test checks both the screens and the requests the
 * fixture's backend recorded. The app, its store and the backend's accounts are shared by every
 * test in the "App" collection. Tests that leave the app signed out therefore end by signing the
 * seed user in again. Tests that change the seed account's name, email or password change them
 * back. The helpers LogOut and SignInAgain carry the steps these tests repeat.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Activities.Login;
using DorriBex.Mobile.Application.User.Droid.Activities.User;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Views;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static DorriBex.Mobile.App.Tests.AppFixture;

namespace DorriBex.Mobile.App.Tests;

// The account's jobs from the menu and the login screen: sign in, forgot password, register, log out,
// the user's details, email and password, alerts, the info pages and violations.
[Collection("App")]
public class AccountTests(AppFixture app)
{
    /// <summary>
    /// The seed account's password. The second environment's tester signs in with it too, and the
    /// password test restores it.
    /// </summary>
    const string Password = "parking123";

    /// <summary>
    /// Reads, on the UI thread, the error label inside the TextInputView with the given id. The
    /// result is null when that view holds no such label.
    /// </summary>
    static string Error(int input) => Host.Run(() => View<TextInputView>(input).FindViewById<TextView>(Resource.Id.error_label)?.Text);

    /// <summary>The drawer's log out, confirmed: the login screen; the URL settings point at the backend again, as the host does.</summary>
    void LogOut()
    {
        // Row 10 of the left drawer is the log out. Its confirmation alert is read and accepted
        // before the wait.
        Pick(10, Resource.Id.leftDrawer);
        Alert();
        Ok();
        // Waits for the signed-out context, the login activity and its sign in button together,
        // since the screen change completes asynchronously.
        WaitFor(() => !app.Get<IAppContext>().UserLoggedIn && Host.Current is LoginRootActivity && View<View>(Resource.Id.SignInButton) != null, "the login screen");
        app.Get<ISettingsRepository>().ApiServiceUrl = app.Backend.Url;
    }

    /// <summary>The seed user signs in again, and the app's syncs fill its store.</summary>
    void SignInAgain()
    {
        // Only calls made after this moment count, so an earlier sign-in's syncs cannot satisfy
        // the wait.
        var since = DateTime.Now;
        app.SignIn();
        WaitFor(() => app.Calls("V1/Sync/Alerts", since).Any(), "the syncs after sign-in", 30);
    }

    [Fact]
    public void LogOut_ThenAWrongPasswordIsRefused_AndTheRightOneSignsIn()
    {
        Home();
        // Waiting for stored alerts first is what gives the emptiness checks after log out their
        // meaning.
        WaitFor(() => app.Repo().Alerts_Get().Count > 0, "the user's alerts");
        LogOut();
        Assert.True(string.IsNullOrEmpty(app.Get<ISettingsRepository>().User_Token));
        Assert.Empty(app.Repo().Alerts_Get());
        Assert.Empty(app.Repo().Permits_GetCurrent(NodaTime.LocalDate.MinIsoValue));

        Type(Resource.Id.EmailInput, Email);
        Type(Resource.Id.PasswordInput, "wrong99");
        Tap(Resource.Id.SignInButton);
        Assert.Equal("The email address or password is incorrect.", Alert());
        // The last SignIn request carries the typed password and the device's local time zone id.
        Assert.Equal("wrong99", (string)app.Calls("V1/Authentication/SignIn").Last()["Password"]);
        Assert.Equal(TimeZoneInfo.Local.Id, (string)app.Calls("V1/Authentication/SignIn").Last()["CurrentIanaTimezone"]);
        Ok();
        Assert.False(app.Get<IAppContext>().UserLoggedIn);
        Assert.IsType<LoginRootActivity>(Host.Current);

        SignInAgain();
    }

    [Fact]
    public async Task ASignInOfAnotherEnvironment_MovesTheApp_WhereTheLogOutsStayShowsTheRestartScreen()
    {
        const string Tester = "tester@example.com";
        // A second backend, seeded from the example file as environment Test and disposed at the
        // end of the test. The production backend's Tester account is pointed at its URL.
        await using var test = await AppBackend.AppBackend.StartAsync(Path.Combine(AppContext.BaseDirectory, "backend-seed.example.json"), environment: "Test");
        app.Account(Tester).EnvironmentUrl = test.Url;
        var settings = app.Get<ISettingsRepository>();
        void SignInAsTester()
        {
            Type(Resource.Id.EmailInput, Tester);
            Type(Resource.Id.PasswordInput, Password);
            Tap(Resource.Id.SignInButton);
        }
        Home();
        LogOut();

        SignInAsTester();
        // The first sign-in only moves Environment and ApiServiceUrl to Test and asks for a
        // restart; nobody is signed in yet.
        Assert.Equal("You are now logged into the Test, please restart the app", Alert());
        Ok();
        Assert.Equal(("Test", test.Url), (settings.Environment, settings.ApiServiceUrl));
        Assert.False(app.Get<IAppContext>().UserLoggedIn);

        SignInAsTester(); // at the test environment's backend, which answers with its own URL
        WaitFor(() => app.Get<IAppContext>().UserLoggedIn && Host.Current is MainActivity, "home in the test environment");
        // The test backend's recorded calls are read under the lock on its State.
        WaitFor(() => { lock (test.State) return test.State.Calls.Any(c => c.Path == "V1/Sync/Alerts"); }, "the syncs", 30);
        Pick(10, Resource.Id.leftDrawer);
        Alert();
        Ok();
        // This log out asks a second question, about the environment. Ok keeps Test, leads to the
        // restart screen and leaves the settings on Test.
        Assert.Equal("Do you want to login to the same environment the next time?", Alert());
        Ok();
        WaitFor(() => Host.Current is RestartAppActivity, "the restart screen");
        Assert.Equal(("Test", test.Url), (settings.Environment, settings.ApiServiceUrl));

        // Back to production through the other choice's log out, and the seed user as before.
        Host.Run(app.Get<IUserManager>().Logout);
        WaitFor(() => Host.Current is LoginRootActivity && View<View>(Resource.Id.SignInButton) != null, "the login screen");
        // Puts the production URL back, since the kept choice left the settings on Test.
        settings.ApiServiceUrl = app.Backend.Url;
        SignInAgain();
    }

    [Fact]
    public void ForgotPassword_SendsTheEmail_AndShowsTheServersAnswerOnTheLoginScreen()
    {
        Home();
        LogOut();
        Tap(Resource.Id.ForgotPasswordLabel);
        Type(Resource.Id.fragmentLoginForgotPassword_emailInput, Email);
        Tap(Resource.Id.fragmentLoginForgotPassword_nextButton);
        // The server's answer is shown while the login screen is already back underneath it.
        Assert.Equal("If the address is registered, an email with a reset link is on its way.", Alert());
        Assert.Equal(Email, (string)app.Calls("V1/Authentication/PasswordReset").Last()["Email"]);
        Assert.NotNull(View<View>(Resource.Id.SignInButton));
        Ok();

        SignInAgain();
    }

    [Fact]
    public void Register_EmptyFieldShowsItsError_ThenPages1And15_ACard_AndAVehicle()
    {
        Home();
        LogOut();
        Tap(Resource.Id.RegisterButton);
        Type(Resource.Id.emailInput, "nia@example.com");
        Type(Resource.Id.passwordInput, "Secret123!");
        // Clearing a typed password shows the field's error and disables Next.
        Type(Resource.Id.passwordInput, "");
        Assert.Equal("Password is Invalid", Error(Resource.Id.passwordInput));
        Assert.False(View<Button>(Resource.Id.nextButton).Enabled);
        Type(Resource.Id.passwordInput, "Secret123!");
        Tap(Resource.Id.nextButton);
        // The first page leads straight to page 15.
        WaitFor(() => View<View>(Resource.Id.GivenNameInput) != null, "page 15");

        Type(Resource.Id.GivenNameInput, "Nia");
        Type(Resource.Id.SurnameInput, "Park");
        Tap(Resource.Id.CountryInput);
        Pick(2); // USA
        Tap(Resource.Id.NextButton);
        WaitFor(() => View<View>(Resource.Id.NameOnCardInput) != null, "page 5");
        // By page 5 the backend already holds the new account, with the names from page 15 and the
        // password from page 1.
        var user = app.Account("nia@example.com");
        Assert.Equal(("Nia", "Park", "Secret123!"), (user.Details.GivenName, user.Details.Surname, user.Password));

        Type(Resource.Id.NameOnCardInput, "Nia Park");
        // The card number field holds several EditTexts. The first gets 4111 and the rest 1111,
        // each focused first and followed by WaitIdle.
        var number = Host.Run(() => Tree(View<View>(Resource.Id.CardNumberInput)).OfType<EditText>().ToList());
        foreach (var part in number)
        {
            Host.Run(() => { part.RequestFocus(); part.Text = part == number[0] ? "4111" : "1111"; });
            Host.WaitIdle();
        }
        Type(Resource.Id.ExpiryInput, "12/29");
        Type(Resource.Id.CvvInput, "123");
        Tap(Resource.Id.NextButton);
        WaitFor(() => View<View>(Resource.Id.View_Plate) != null, "page 6");

        Type(Resource.Id.View_DisplayName, "Mini");
        Type(Resource.Id.View_Plate, "NIA123");
        Tap(Resource.Id.View_State);
        Pick(4);
        Tap(Resource.Id.Button_Next);
        // Home is reached once the backend holds the vehicle, and the new user's email is by then
        // the one the app stores.
        WaitFor(() => Host.Current is MainActivity && user.Vehicles.Count == 1, "home");
        Assert.Equal("NIA123", user.Vehicles[0].Plate);
        Assert.Single(user.Cards);
        Assert.Equal("nia@example.com", app.Get<ISettingsRepository>().User_Email);

        // The new user logs out and the seed user signs in again, so later tests start where they
        // expect.
        LogOut();
        SignInAgain();
    }

    [Fact]
    public void RegisterPages2To4_ReachedByNothing_CollectTheAddress_AndAPasswordRefusedGoesBackToPage1()
    {
        Home();
        LogOut();
        Tap(Resource.Id.RegisterButton);
        Type(Resource.Id.emailInput, "kai@example.com");
        Type(Resource.Id.passwordInput, "abc");
        // Page 2 is pushed straight onto the login activity, since no screen leads to it. The
        // three-letter password from page 1 goes with the registration and is refused at the end.
        Host.Run(() => ((LoginRootActivity)Host.Current).PushView<RegisterPage2Fragment>(true));
        Host.WaitIdle();
        Tap(Resource.Id.salutationInput);
        Pick(0);
        Type(Resource.Id.givenNameInput, "K");
        Type(Resource.Id.surnameInput, "Lane");
        Assert.False(View<Button>(Resource.Id.nextButton).Enabled); // a one-letter given name
        Type(Resource.Id.givenNameInput, "Kai");
        Type(Resource.Id.surnameInput, "Lane");
        Tap(Resource.Id.nextButton);
        WaitFor(() => View<View>(Resource.Id.addressInput) != null, "page 3");
        Tap(Resource.Id.countryInput);
        Pick(2); // USA
        Type(Resource.Id.addressInput, "7 Quay Road");
        Type(Resource.Id.suburbInput, "Rocks");
        Type(Resource.Id.postCodeInput, "2000");
        Tap(Resource.Id.stateInput);
        Pick(0);
        Tap(Resource.Id.nextButton);
        WaitFor(() => View<View>(Resource.Id.AgeInput) != null, "page 4");
        // Age 17 keeps Next disabled; 34 enables it.
        Type(Resource.Id.AgeInput, "17");
        Assert.False(View<Button>(Resource.Id.NextButton).Enabled);
        Type(Resource.Id.AgeInput, "34");
        Type(Resource.Id.PhoneNumberInput, "0412345678");
        Tap(Resource.Id.NextButton);

        Assert.Equal("The password needs at least 6 characters.", Alert());
        // The refused Register request still carried the fields of pages 2 to 4.
        var sent = app.Calls("V1/Authentication/Register").Last();
        Assert.Equal(("Lane", "7 Quay Road", "2000", 34), ((string)sent["Surname"], (string)sent["Address1"], (string)sent["PostCode"], (int)sent["Age"]));
        Ok();
        // Ok returns to page 1: its password field is shown and page 4's age field is gone.
        WaitFor(() => View<View>(Resource.Id.passwordInput) != null && View<View>(Resource.Id.AgeInput) == null, "page 1");
        Host.Run(() => ((LoginRootActivity)Host.Current).Pop()); // the toolbar's back: the login screen
        Host.WaitIdle();
        SignInAgain();
    }

    [Fact]
    public void DetailsEdit_FromTheMenusSettings_SavesTheName()
    {
        Home();
        Pick(0, Resource.Id.leftDrawer);
        // The seed surname starts as Driver, and the test sets it back afterwards for later tests.
        Assert.Equal("Driver", Host.Run(() => View<TextInputView>(Resource.Id.userDetailsEditSurnameInput).FindViewById<EditText>(Resource.Id.text_field).Text));
        Type(Resource.Id.userDetailsEditSurnameInput, "Parker");
        Tap(Resource.Id.userDetailsEditNextButton);
        WaitFor(() => app.Account().Details.Surname == "Parker", "the change");
        // The change request also sends the given name, unchanged as Sam.
        Assert.Equal("Sam", (string)app.Calls("V1/User/Details/Change").Last()["GivenName"]);

        Pick(0, Resource.Id.leftDrawer);
        Type(Resource.Id.userDetailsEditSurnameInput, "Driver");
        Tap(Resource.Id.userDetailsEditNextButton);
        WaitFor(() => app.Account().Details.Surname == "Driver", "the name back");
    }

    [Fact]
    public void DetailsEditV1_ReachedByNothing_SavesTheNameThroughTheAppsNavigation()
    {
        Home();
        foreach (var surname in new[] { "Parker", "Driver" })
        {
            // Pushed straight onto the main activity. One surname is saved per round, ending with
            // Driver again.
            Host.Run(() => ((MainActivity)Host.Current).PushView<DetailsEditFragment>(true));
            Host.WaitIdle();
            Type(Resource.Id.surname_input, surname);
            Tap(Resource.Id.next_button);
            WaitFor(() => app.Account().Details.Surname == surname, "the change");
        }
        Assert.Equal("Sam", (string)app.Calls("V1/User/Details/Change").Last()["GivenName"]);
        Home();
    }

    [Fact]
    public void EmailChange_FromTheDetails_ChangesTheSignInEmail()
    {
        Home();
        Pick(0, Resource.Id.leftDrawer);
        // Changes to a second address, then back to Email, so the seed user still signs in with
        // Email afterwards. Each round checks the app's stored email and that exactly one backend
        // account has it.
        foreach (var email in new[] { "sam@example.com", Email })
        {
            Tap(Resource.Id.userDetailsEditChangeEmailButton);
            Type(Resource.Id.userEmailChangeEmailInput, email);
            Tap(Resource.Id.userEmailChangeNextButton);
            WaitFor(() => app.Get<ISettingsRepository>().User_Email == email && View<View>(Resource.Id.userDetailsEditChangeEmailButton) != null, "the change");
            Assert.Single(app.Backend.State.Accounts, a => a.Details.Email == email);
        }
    }

    [Fact]
    public void PasswordChange_AWrongCurrentPasswordShowsOnItsField_ThenTheNewOneSignsIn()
    {
        Home();
        Pick(0, Resource.Id.leftDrawer);
        // The first round's wrong current password is refused. The next two rounds change to
        // parking456 and back to Password.
        foreach (var (current, next) in new[] { ("wrong99", "parking456"), (Password, "parking456"), ("parking456", Password) })
        {
            Tap(Resource.Id.userDetailsEditChangePasswordButton);
            Type(Resource.Id.PasswordCurrentInput, current);
            Type(Resource.Id.PasswordNewInput, next);
            Type(Resource.Id.PasswordConfirmInput, next);
            Tap(Resource.Id.btnNext);
            if (current == "wrong99")
            {
                Alert();
                Assert.Equal("The current password is incorrect.", Error(Resource.Id.PasswordCurrentInput));
                Ok();
                // Back leaves the change page after the refusal, so the next round taps the change
                // button on the details again.
                Host.Back();
            }
            else WaitFor(() => app.Account().Password == next && View<View>(Resource.Id.userDetailsEditChangePasswordButton) != null, "the change");
        }
    }

    [Fact]
    public void Alerts_FromTheToolbar_ATappedAlertIsRead()
    {
        Home();
        // The action bar's fourth child is tapped, expected to be the alerts button.
        Host.Run(() => ((ViewGroup)Host.Current.FindViewById(Resource.Id.action_bar)).GetChildAt(3).PerformClick());
        Host.WaitIdle();
        Pick(0, Resource.Id.rvList);
        // The Guid the first row's alert must have in the backend's seed.
        var guid = new Guid("a1e70000-0000-4000-8000-000000000001");
        WaitFor(() => app.Calls("V1/Alert/Read").Any(), "the read");
        Assert.Equal(guid, (Guid)app.Calls("V1/Alert/Read").Last()["Guid"]);
        // The local store marks the alert read as well.
        Assert.True(app.Repo().Alert_Get(new AlertGuid(guid)).Read);
    }

    [Fact]
    public void InfoText_TermsAndFAQ_ShowTheirPages()
    {
        Home();
        foreach (var (row, text) in new[] { (7, "Terms"), (5, "FAQ") })
        {
            Pick(row, Resource.Id.leftDrawer);
            // Each page holds a single TextView, whose text must equal the word paired with its
            // drawer row.
            Assert.Equal(text, Host.Run(() => Tree(View<View>(Resource.Id.listview)).OfType<TextView>().Single().Text));
        }
    }

    [Fact]
    public void Violations_APickedProviderOpensItsSite()
    {
        Home();
        Pick(3, Resource.Id.leftDrawer);
        // Next stays disabled until a provider is picked.
        Assert.False(View<Button>(Resource.Id.next_button).Enabled);
        Tap(Resource.Id.violation_input);
        Pick(0);
        Tap(Resource.Id.next_button);
        // Host.Requests keeps the intents the app started. The last one must be a view of the
        // picked provider's site.
        var intent = Host.Requests.Last();
        Assert.Equal((Intent.ActionView, "https://citations.prod.link.t2systems.com?xId=3733"), (intent.Action, intent.Data.ToString()));
    }
}
