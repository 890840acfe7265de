/*
 * Drives the app through the taps a person makes on its sites, booking and permit screens, using
 * the Host helpers, and checks both the screens and the backend's state for the account. Every
 * test runs in the shared "App" collection, so the app, its sign-in and the backend's data persist
 * from test to test. Each test starts with Home(), and cancellations and new bookings stay visible
 * to later tests. Small helpers find only shown views, tap inside form rows, set picker dialogs
 * and wait for alerts. OpenMap and OpenHarbourFromTheMap wait on the backend's search calls and
 * the map's markers before going on.
 */
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Activities.Form;
using DorriBex.Mobile.Application.User.Droid.Activities.Site;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using Xunit;
using static DorriBex.Mobile.App.Tests.AppFixture;

namespace DorriBex.Mobile.App.Tests;

// Sites, bookings and permits as a person reaches them: the tabs, the site map's markers and their
// info windows, the site's page, the forms (pickers, an image picked through the host) and the lists.
// The seed's B900 and P900 are these tests' own (cancelled here); bookings and permits made here are new.
[Collection("App")]
public class SiteTests(AppFixture app)
{
    /// <summary>
    /// Matched exactly against marker titles and against the name on the site's page.
    /// </summary>
    const string Harbour = "Harbour Street Car Park";
    /// <summary>
    /// Passed to SetCardPays to switch whether this card's payments succeed at the backend.
    /// </summary>
    static readonly Guid Card = new("ca4d0000-0000-4000-8000-000000000001");

    /// <summary>
    /// False whenever the current screen is not a MainActivity, because the as-cast then yields
    /// null; otherwise true only while fragment_container holds a T.
    /// </summary>
    static bool On<T>() => Host.Run(() => (Host.Current as MainActivity)?.SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container) is T);

    /// <summary>The shown view with the id (views of screens further back may hold the same id).</summary>
    static T Shown<T>(int id) where T : View => Host.Run(() => Tree(Host.Current.Window.DecorView).OfType<T>().FirstOrDefault(v => v.Id == id && v.IsShown));

    /// <summary>
    /// n counts from 0 among the list's child views.
    /// </summary>
    static View Row(int list, int n) => Shown<ViewGroup>(list).GetChildAt(n);

    static string Text(View row, int id) => Host.Run(() => row.FindViewById<TextView>(id).Text);

    /// <summary>
    /// Waits for the UI thread to go idle, so the next step sees what the click caused.
    /// </summary>
    static void TapIn(View row, int id)
    {
        Host.Run(() => row.FindViewById<View>(id).PerformClick());
        Host.WaitIdle();
    }

    /// <summary>Taps the shown view with the text (a button the screen added in code has no id).</summary>
    static void TapText(string text)
    {
        // Compares the whole text exactly; First throws when no shown view carries it.
        Host.Run(() => Tree(Host.Current.Window.DecorView).First(v => v.IsShown && (v as TextView)?.Text == text).PerformClick());
        Host.WaitIdle();
    }

    static AlertDialog Alert(string message)
    {
        // Matches any AlertDialog whose message contains the text and takes the newest; a null
        // message counts as no match.
        AlertDialog Shown() => Host.Dialogs.OfType<AlertDialog>().LastOrDefault(a => a.Message?.Contains(message) == true);
        WaitFor(() => Shown() != null, $"the alert '{message}'");
        // Looked up again after the wait, so it returns the dialog the wait saw unless a newer
        // matching one has opened since.
        return Shown();
    }

    /// <summary>A date or time field of a form row: its picker opens, is set, and OK is pressed.</summary>
    static void Picker(int row, int id, Action<AlertDialog> set)
    {
        TapIn(Row(Resource.Id.Main_Table, row), id);
        // TapIn has already waited for idle, so the picker the field opened is the newest dialog.
        var picker = (AlertDialog)Host.Dialogs.Last();
        Host.Run(() => set(picker));
        // The positive button commits the value set in the dialog.
        Host.Press(picker, DialogButtonType.Positive);
    }

    static void Save()
    {
        // The form's action button sits in its last row, so with four rows the button in row 3 is
        // tapped.
        TapIn(Row(Resource.Id.Main_Table, Shown<ViewGroup>(Resource.Id.Main_Table).ChildCount - 1), Resource.Id.actionButton);
    }

    /// <summary>
    /// The tap opens the site map; it shows the sites once both of its searches (the last known
    /// place, then the fresh one) have answered and refilled the map.
    /// </summary>
    void OpenMap(int tab, int sites)
    {
        // Marks when this opening starts, so searches from earlier openings or earlier tests do
        // not count.
        var opened = DateTime.Now;
        Tap(tab);
        bool Searched() { lock (app.Backend.State) return app.Backend.State.Calls.Count(c => c.Path == "V2/Site/Search" && c.Time >= opened) >= 2; }
        // GoogleMap.Last is the newest map. Its marker count must equal sites exactly: 2 from the
        // Find us tab, but 1 from the booking tab.
        WaitFor(() => On<SiteMapFragment>() && Searched() && GoogleMap.Last?.Markers.Count == sites, "the site markers");
        Thread.Sleep(300);
        Host.WaitIdle();
    }

    /// <summary>Harbour Street's marker on the map, then its info window, are tapped.</summary>
    void OpenHarbourFromTheMap(int tab, int sites)
    {
        OpenMap(tab, sites);
        var map = GoogleMap.Last;
        // Single fails unless exactly one marker has the title. Clicking that marker opens its
        // info window, which ClickInfoWindow then taps.
        map.Click(map.Markers.Single(m => m.Title == Harbour));
        map.ClickInfoWindow();
        // Both the fragment type and the shown name must match, because a site page further back
        // may still hold a siteName view.
        WaitFor(() => On<SiteDetailFragment>() && Shown<TextView>(Resource.Id.siteName)?.Text == Harbour, "the site's page");
    }

    /// <summary>From the site's page: the form's button, its instructions, then the form.</summary>
    static void OpenForm(string button)
    {
        // Each step waits for its fragment before the next tap, so the instructions are fully
        // shown before their button is pressed.
        TapText(button);
        WaitFor(() => On<FormSubmitInstructionsFragment>(), "the form's instructions");
        Tap(Resource.Id.HtmlButton);
        WaitFor(() => On<FormSubmitFragment>(), "the form");
    }

    /// <summary>
    /// Reached from the Find us tab, which shows two sites. The last V2/Site/Info request must
    /// carry the site's GUID, which shows that the page was loaded for this site.
    /// </summary>
    [Fact]
    public void SiteMap_MarkerWindowOpensTheSitePage_WithItsZoneBookingAndPermitButtons()
    {
        Home();
        OpenHarbourFromTheMap(Resource.Id.button_findus, 2);
        Assert.Equal("12 Harbour Street, Sydney NSW 2000", Shown<TextView>(Resource.Id.address).Text);
        // Buttons are collected in tree order, depth first, so the assertion checks their order on
        // the page as well as their texts.
        var buttons = Host.Run(() => Tree(Shown<View>(Resource.Id.mainLayout)).OfType<Button>().Select(b => b.Text).ToList());
        Assert.Equal(new[] { "Level 1", "Book a bay", "Resident permit" }, buttons);
        Assert.Equal("5a1e0000-0000-4000-8000-000000000001", (string)app.Calls("V2/Site/Info").Last()["SiteGuid"]);
    }

    /// <summary>The error lines in the app's own log files.</summary>
    string[] LoggedErrors() =>
        Directory.GetFiles(Path.Combine(AndroidX.Core.Content.ContextCompat.GetDataDir(Host.App).AbsolutePath, app.Get<IAppSettings>().LogDirectoryName))
            .SelectMany(File.ReadLines).Where(l => l.Contains("\"Level\":\"Error\"")).ToArray();

    /// <summary>
    /// Only errors logged during this test count: lines already present are removed first, and only
    /// lines naming SiteMapFragment make the test fail.
    /// </summary>
    [Fact]
    public void SiteMap_OpenedWhileThePhoneHasNoFix_LogsNoError()
    {
        Home();
        var logged = LoggedErrors();
        // Saved so that the finally block can restore it even when the wait throws, for later
        // tests that need a location.
        var location = Environment.GetEnvironmentVariable("DORRIBEX_ANDROID_LOCATION");
        Environment.SetEnvironmentVariable("DORRIBEX_ANDROID_LOCATION", "none"); // no last location, no update
        try
        {
            Tap(Resource.Id.button_findus);
            WaitFor(() => On<SiteMapFragment>(), "the site map");
            Thread.Sleep(1000); // the location's answers
            Host.WaitIdle();
        }
        finally
        {
            // Restoring null removes the variable when it was unset before the test.
            Environment.SetEnvironmentVariable("DORRIBEX_ANDROID_LOCATION", location);
        }
        // Except is a set difference, so a new line identical to an older one is not counted.
        Assert.DoesNotContain(LoggedErrors().Except(logged), l => l.Contains(nameof(SiteMapFragment)));
    }

    [Fact]
    public void SiteSearch_ThreeLettersOfOneSiteShowItsWindow_TwoDoNothing()
    {
        Home();
        OpenMap(Resource.Id.button_findus, 2);
        // With two letters, no info window may be open after a one-second pause.
        Type(Resource.Id.siteMapSearchField, "be");
        Thread.Sleep(1000);
        Host.WaitIdle();
        Assert.Null(GoogleMap.Last.InfoWindowMarker);

        Type(Resource.Id.siteMapSearchField, "bea");
        // Three letters match a single site, whose window opens while the camera centres on it at
        // zoom 17; the coordinates are compared exactly.
        WaitFor(() => GoogleMap.Last.InfoWindowMarker?.Title == "Beach Road", "the searched site's window");
        Assert.Equal((-33.8915, 151.2767, 17f), (GoogleMap.Last.CameraPosition.Target.Latitude, GoogleMap.Last.CameraPosition.Target.Longitude, GoogleMap.Last.CameraPosition.Zoom));
    }

    /// <summary>
    /// Only sites that take bookings appear on this map, so it shows one marker. The blank form is
    /// saved first to provoke the field errors; the filled form is then saved with a card that
    /// pays, and the booking is stored as entered.
    /// </summary>
    [Fact]
    public void Booking_NewFromTheOptions_FieldErrorsFirst_ThenConfirmed()
    {
        Home();
        Tap(Resource.Id.button_booking);
        OpenHarbourFromTheMap(Resource.Id.newBookingButton, 1); // only the sites that take bookings
        OpenForm("Book a bay");

        // Saving the blank form shows the form alert first; once it is dismissed, rows 1 and 2
        // show their own errors.
        Save();
        Host.Press(Alert("Please check the form."), DialogButtonType.Positive);
        Assert.Equal("The end comes after the start.", Text(Row(Resource.Id.Main_Table, 1), Resource.Id.errorMessageText));
        Assert.Equal("Required.", Text(Row(Resource.Id.Main_Table, 2), Resource.Id.errorMessageText));

        // The date picker counts months from 0, so month 4 passed here is stored as month 5, as
        // the later assertion expects.
        Picker(0, Resource.Id.dateText, d => ((DatePickerDialog)d).UpdateDate(2030, 4, 6));
        Picker(0, Resource.Id.timeText, d => ((TimePickerDialog)d).UpdateTime(9, 0));
        Picker(1, Resource.Id.dateText, d => ((DatePickerDialog)d).UpdateDate(2030, 4, 6));
        Picker(1, Resource.Id.timeText, d => ((TimePickerDialog)d).UpdateTime(11, 30));
        Type(Resource.Id.detailsText, "Delivery");
        // The card pays only inside the try. The finally block switches it back so other tests see
        // the default, such as the permit test that expects a declined payment.
        app.Backend.State.SetCardPays(Card);
        try
        {
            Save();
            WaitFor(() => On<FormSubmitCompletedFragment>(), "the completed booking");
        }
        finally
        {
            app.Backend.State.SetCardPays(Card, false);
        }
        // Last is read as the booking this test just made.
        var booking = app.Account().Bookings.Last();
        Assert.Equal($"Booking {booking.BookingNumber} is confirmed.", Shown<TextView>(Resource.Id.textView_main).Text);
        // The times and notes are checked as entered, 9:00 to 11:30 on the picked day, with the
        // month shifted up by one.
        Assert.Equal((new LocalDateTime(2030, 5, 6, 9, 0), new LocalDateTime(2030, 5, 6, 11, 30), "Delivery"), (booking.StartTimeLocal, booking.EndTimeLocal, booking.Notes));
        Tap(Resource.Id.button_complete);
        WaitFor(() => On<HomeFragment>(), "home");
    }

    [Fact]
    public void Permit_FormWithAPickedImage_RequiredFieldsFirst_ThenSubmittedAwaitingPayment()
    {
        Home();
        Tap(Resource.Id.button_permit);
        OpenHarbourFromTheMap(Resource.Id.IA07PermitOptions_TopCard, 1); // only the sites with permits
        OpenForm("Resident permit");

        Save();
        Host.Press(Alert("Please check the form."), DialogButtonType.Positive);
        Assert.Equal("Required.", Text(Row(Resource.Id.Main_Table, 0), Resource.Id.errorMessageText));

        Type(Resource.Id.detailsText, "3 Harbour Street");
        Picker(1, Resource.Id.dateText, d => ((DatePickerDialog)d).UpdateDate(2027, 1, 1));
        // The select button asks the host for content. The test checks the action of the newest
        // request, writes a file and answers the request with that file's URI.
        TapIn(Row(Resource.Id.Main_Table, 2), Resource.Id.selectButton);
        Assert.Equal(Intent.ActionGetContent, Host.Requests.Last().Action);
        var png = Path.Combine(Path.GetTempPath(), $"proof-{Guid.NewGuid()}.png");
        // Writes the embedded bytes to a uniquely named temp .png, so concurrent runs do not
        // collide.
        File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
        Host.Answer(Result.Ok, new Intent { Data = Android.Net.Uri.Parse("file://" + png) });
        // The remove button becomes visible once the picture is uploaded; only after that is the
        // temp file deleted.
        WaitFor(() => Host.Run(() => Row(Resource.Id.Main_Table, 2).FindViewById<View>(Resource.Id.removeButton).Visibility) == ViewStates.Visible, "the uploaded picture");
        File.Delete(png);

        Save();
        WaitFor(() => On<FormSubmitCompletedFragment>(), "the submitted permit");
        var permit = app.Account().Permits.Last();
        // The card was not set to pay, so the permit is submitted but waits for its payment.
        Assert.Equal($"The payment was declined by the card issuer. Permit {permit.Number} waits for its payment.", Shown<TextView>(Resource.Id.textView_main).Text);
        // Month 1 passed to the picker becomes month 2.
        Assert.Equal((new LocalDate(2027, 2, 1), PermitStatusEnum.AwaitingPrePayment), (permit.StartDateLocal, permit.Status));
        var fields = app.Account().PermitFields[permit.Guid];
        Assert.Equal("3 Harbour Street", fields.Single(f => f.Title == "Street address").ValueString);
        // The image field's value, as a GUID, must be the key of an image the backend stored.
        Assert.True(app.Backend.State.Images.ContainsKey(fields.OfType<PermitImageFieldValue>().Single().Image.Value.ToGuid()));
        Tap(Resource.Id.button_complete);
        WaitFor(() => On<HomeFragment>(), "home");
    }

    /// <summary>
    /// A push marks the items dirty, and the app syncs them all again: the start-up sync skips the
    /// bookings and permits of a site not stored yet (when it answers before the sites' sync) and
    /// asks only for later changes after that.
    /// </summary>
    void ForcedSync<T>(T dirty) where T : class, ITopicMessage => app.Get<ITopicPublisher>().Publish(dirty);

    /// <summary>The row of the list that shows the number.</summary>
    static View Numbered(int list, string number) =>
        Host.Run(() => Shown<ViewGroup>(list) is { } shown
            ? Enumerable.Range(0, shown.ChildCount).Select(shown.GetChildAt).FirstOrDefault(row => row.FindViewById<TextView>(Resource.Id.number_label)?.Text == number) : null);

    [Fact]
    public void BookingHistory_PastAndCurrentLists_DetailCancelsAFutureBooking()
    {
        Home();
        Tap(Resource.Id.button_booking);
        Tap(Resource.Id.historicalBookingButton);
        Thread.Sleep(3000);
        // Marks the bookings dirty so that the app syncs them all again; the past list must then
        // show B000.
        ForcedSync(new BookingsDirtyTopic(true));
        WaitFor(() => Numbered(Resource.Id.mainTable, "B000") != null, "the past booking");
        // The past list leaves out the future B900, and the current list below leaves out B000.
        Assert.Null(Numbered(Resource.Id.mainTable, "B900"));
        Home();
        Tap(Resource.Id.button_booking);
        Tap(Resource.Id.currentBookingButton);
        WaitFor(() => Numbered(Resource.Id.mainTable, "B900") != null, "the current booking");
        Assert.Null(Numbered(Resource.Id.mainTable, "B000"));

        // Runs only after the wait has found the row, because Numbered returns null otherwise.
        Host.Run(() => Numbered(Resource.Id.mainTable, "B900").PerformClick());
        WaitFor(() => On<FormDetailFragment>() && Shown<View>(Resource.Id.form_button) != null, "the booking's detail");
        // The button's text comes from the app's localisation repository, so the tap follows
        // whatever strings the app holds.
        TapText(app.Get<ILocalisationRepository>().Booking_Cancel_Button);
        Host.Press(Alert("Are you sure"), DialogButtonType.Positive);
        Host.Press(Alert("Booking B900 is cancelled."), DialogButtonType.Positive);
        // Checks the backend's record, not only the alert.
        Assert.Equal(BookingStatusEnum.Cancelled, app.Account().Bookings.Single(b => b.BookingNumber == "B900").Status);
        // The detail counts as reloaded once every dialog has closed.
        WaitFor(() => Host.Dialogs.Count == 0, "the detail reloaded");
    }

    /// <summary>
    /// The bottom card opens the expired list and the middle card the current list; the cancel flow
    /// is the same as for bookings, applied to P900.
    /// </summary>
    [Fact]
    public void PermitHistory_ExpiredAndCurrentLists_DetailCancelsAPermit()
    {
        Home();
        Tap(Resource.Id.button_permit);
        Tap(Resource.Id.IA07PermitOptions_BottomCard);
        // The sync is forced before the wait, so P000 can appear once it answers.
        ForcedSync(new PermitsDirtyTopic(true));
        WaitFor(() => Numbered(Resource.Id.IA07PermitHistory_RecyclerView, "P000") != null, "the expired permit");
        Home();
        Tap(Resource.Id.button_permit);
        Tap(Resource.Id.IA07PermitOptions_MiddleCard);
        WaitFor(() => Numbered(Resource.Id.IA07PermitHistory_RecyclerView, "P900") != null, "the current permit");
        // The current list leaves out the expired P000.
        Assert.Null(Numbered(Resource.Id.IA07PermitHistory_RecyclerView, "P000"));

        Host.Run(() => Numbered(Resource.Id.IA07PermitHistory_RecyclerView, "P900").PerformClick());
        WaitFor(() => On<FormDetailFragment>() && Shown<View>(Resource.Id.form_button) != null, "the permit's detail");
        TapText(app.Get<ILocalisationRepository>().Permit_Cancel_Button);
        Host.Press(Alert("Are you sure"), DialogButtonType.Positive);
        Host.Press(Alert("Permit P900 is cancelled."), DialogButtonType.Positive);
        // Checks the backend's record of P900, not only the alert.
        Assert.Equal(PermitStatusEnum.Cancelled, app.Account().Permits.Single(p => p.Number == "P900").Status);
        WaitFor(() => Host.Dialogs.Count == 0, "the detail reloaded");
    }
}
