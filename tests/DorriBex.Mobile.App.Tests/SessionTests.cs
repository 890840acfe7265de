/*
 * Drives the on-street and session screens through Host, then checks both what the screens show
 * and what the backend recorded. Static helpers find views by resource id, wait on conditions and
 * press dialog buttons. Add and Backend read and write the seed account's sessions while holding
 * the backend state's lock. A session added on the backend reaches the app only when History pulls
 * to refresh, so tests call History, directly or through OffStreet, before looking for it. End
 * sets the end time and syncs again. The seed card declines until SetCardPays turns payment on,
 * and each test that turns it on turns it off again in finally.
 */
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Mobile.BarcodeScanner.Droid;
using NodaTime;
using DorriBex.AppBackend;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;
using Xunit;
using static DorriBex.Mobile.App.Tests.AppFixture;

namespace DorriBex.Mobile.App.Tests;

// The parking jobs on the screens: the zone map and search, an on-street session paid or declined, its extension,
// and a session's history, detail actions, transfer and validation. Sessions a test needs are added to the seed
// user's backend account here; sessions left running are ended again, so no open session outlasts a test.
[Collection("App")]
public class SessionTests(AppFixture app) : IDisposable
{
    // A test ends with the app's work done: no progress or alert left open for the next one.
    public void Dispose() => WaitFor(() => Host.Run(() => Host.Dialogs.Count == 0), "the dialogs to close");

    /// <summary>
    /// These are the seed's card, vehicle, two sites and one on-street zone, the same ids the
    /// backend seed and the repository use.
    /// </summary>
    static readonly Guid Card = new("ca4d0000-0000-4000-8000-000000000001"), Vehicle = new("7e100000-0000-4000-8000-000000000001");
    static readonly Guid Harbour = new("5a1e0000-0000-4000-8000-000000000001"), Beach = new("5a1e0000-0000-4000-8000-000000000002");
    static readonly ZoneGuid BeachNorth = new(new Guid("20e00000-0000-4000-8000-000000000002"));

    /// <summary>
    /// Every view read goes through Host.Run, so it happens on the app's UI thread.
    /// </summary>
    static string Text(int id) => Host.Run(() => View<TextView>(id).Text);

    /// <summary>
    /// Returns the newest alert that has message text. Progress dialogs are excluded because
    /// ProgressDialog derives from AlertDialog. Returns null when no such alert is showing.
    /// </summary>
    static AlertDialog Alert() => Host.Run(() => Host.Dialogs.OfType<AlertDialog>().LastOrDefault(d => d is not ProgressDialog && d.Message is { Length: > 0 }));

    /// <summary>Waits for the alert with the text, and closes it.</summary>
    static string AlertSays(string text)
    {
        // An empty text would match any alert, so a localised string that came back empty fails
        // here instead.
        Assert.NotEmpty(text);
        // Contains rather than equality lets the alert carry more text around the expected phrase.
        WaitFor(() => Alert()?.Message.Contains(text) == true, $"an alert saying {text}", 20);
        // The alert is looked up again because the wait's lambda returns only a bool.
        var alert = Alert();
        Host.Press(alert, DialogButtonType.Positive);
        Host.WaitIdle();
        return alert.Message;
    }

    /// <summary>Waits until the screen shows the button enabled (its form checked), and taps it.</summary>
    static void TapWhenEnabled(int id, string what)
    {
        // Waits until the screen enables the button, which it does once its form has been checked,
        // before tapping it.
        WaitFor(() => Host.Run(() => View<View>(id)?.Enabled == true), what);
        Tap(id);
    }

    static void Row(int list, string text)
    {
        // The list fills asynchronously, so the wait comes first. The row is then found again for
        // the click, because the wait only returns a bool.
        WaitFor(() => Host.Run(() => RowView(list, text)) != null, $"a row {text}");
        Host.Run(() => RowView(list, text).PerformClick());
        Host.WaitIdle();
    }

    /// <summary>
    /// Searches only the rows currently attached (ChildCount), so a row scrolled out of view is not
    /// found. The text must equal one whole TextView text.
    /// </summary>
    static View RowView(int list, string text)
    {
        var rows = View<RecyclerView>(list);
        return Enumerable.Range(0, rows.ChildCount).Select(rows.GetChildAt).FirstOrDefault(r => Texts(r).Contains(text));
    }

    /// <summary>
    /// The texts of the TextViews in Tree(view). RowView and the vehicle choice match against
    /// these.
    /// </summary>
    static IEnumerable<string> Texts(View view) => Tree(view).OfType<TextView>().Select(t => t.Text);

    /// <summary>A session of the seed user's, as the backend holds it.</summary>
    SessionDetails Add(SessionDetails session)
    {
        // The lock is held because the backend serves the app's requests while the test edits the
        // account.
        lock (app.Backend.State)
        {
            (session.Guid, session.Currency, session.DiscountCalcText, session.DiscountName) = (Guid.NewGuid(), "AUD", "", "");
            // Each session gets a new Guid, AUD and empty discount texts. What Touch returns is
            // what joins the account, and End calls Touch again after changing the session.
            app.Account().Sessions.Add(app.Backend.State.Touch(session));
        }
        return session;
    }

    /// <summary>
    /// Single fails the test if the backend holds no session with this guid, or more than one.
    /// </summary>
    SessionDetails Backend(Guid guid) { lock (app.Backend.State) return app.Account().Sessions.Single(s => s.Guid == guid); }

    static Instant Now => SystemClock.Instance.GetCurrentInstant();

    /// <summary>The session history, pulled to refresh so the sessions sync.</summary>
    void History()
    {
        // Goes home first so the left drawer is reachable, then picks entry 4 there to open the
        // history.
        Home();
        // Taken before the refresh, so only the sync that the refresh causes is counted.
        var since = DateTime.Now;
        Pick(4, Resource.Id.leftDrawer);
        Host.Run(() => View<SwipeRefreshLayout>(Resource.Id.appSessionHistoryFragment_swipeRefresh).PullToRefresh());
        // Both conditions must hold: the call shows the sync was requested, and the spinner
        // stopping shows the refresh has finished.
        WaitFor(() => app.Calls("V1/Sync/Sessions", since).Any() && !Host.Run(() => View<SwipeRefreshLayout>(Resource.Id.appSessionHistoryFragment_swipeRefresh).Refreshing), "the sessions sync");
    }

    /// <summary>Ends a session the test left running, and syncs it.</summary>
    void End(SessionDetails session)
    {
        lock (app.Backend.State)
        {
            session.EndTimeUTC = Now;
            // The local end time is derived from the same instant in UTC, as the sessions here
            // derive their start times.
            session.EndTimeLocal = Now.InUtc().LocalDateTime;
            app.Backend.State.Touch(session);
        }
        // Syncing afterwards brings the ended session into the app, so it is no longer listed as
        // running.
        History();
    }

    /// <summary>From home to the payment screen of a session in zone 2601, searched by its id.</summary>
    static void ToPayment()
    {
        Home();
        Tap(Resource.Id.layout_onstreet_button);
        // Zone 2601 is Beach Road North. Searching by its id goes straight to its session form.
        Type(Resource.Id.zoneId, "2601");
        Tap(Resource.Id.nextButton);
        TapWhenEnabled(Resource.Id.Session_Create_Fragment_Button, "the session form");
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.OnStreetView_Confirm_Button)?.Enabled) == true, "the confirm screen");
        // At the form's default, the seed prices the session at $3.50 in this bay; OnStreetSession
        // checks it runs 30 minutes.
        Assert.Equal(("CONFIRM $3.50", "2601 Beach Road North"), (Text(Resource.Id.OnStreetView_Confirm_Button), Text(Resource.Id.OnStreetView_Confirm_Bay_TextField)));
        Tap(Resource.Id.OnStreetView_Confirm_Button);
        // The payment screen is there once the pay button exists. What pressing that button does
        // depends on the card's backend setting.
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.pay_button)) != null, "the payment screen");
    }

    [Fact]
    public void ZoneMap_TappingAZoneMarkerSelectsItsZone()
    {
        Home();
        // Taken before entering the screen, so only the map fetch that this visit triggers
        // satisfies the wait.
        var since = DateTime.Now;
        Tap(Resource.Id.layout_onstreet_button);
        // Waits on the most recently created GoogleMap, which needs at least one marker and one
        // polyline.
        WaitFor(() => app.Calls("V1/Zone/Map", since).Any() && GoogleMap.Last?.Markers.Count > 0 && GoogleMap.Last.Polylines.Count > 0, "the zones on the map");
        var map = GoogleMap.Last;
        // The marker is chosen by exact comparison with the seed site's latitude.
        map.Click(map.Markers.First(m => m.Position.Latitude == -33.8688));
        Assert.Equal(("1201", "Level 1", "Harbour Street Car Park", ViewStates.Visible),
            (Text(Resource.Id.zoneId), Text(Resource.Id.zoneName), Text(Resource.Id.siteName), Host.Run(() => View<View>(Resource.Id.detailPanel).Visibility)));
        // Each position the map gets rebuilds its zones: one marker for the site, however many came.
        Assert.Single(map.Markers);
        // Tapping the first polyline selects the on-street zone 2601, Beach Road North.
        map.Click(map.Polylines[0]);
        Assert.Equal(("2601", "Beach Road North"), (Text(Resource.Id.zoneId), Text(Resource.Id.zoneName)));
    }

    [Fact]
    public void ZoneSearch_AnIdOpensItsSessionForm_AnUnknownIdFindsNothing()
    {
        Home();
        Tap(Resource.Id.layout_onstreet_button);
        Type(Resource.Id.zoneId, "9999");
        Tap(Resource.Id.nextButton);
        // The expected text comes from the app's own localisation repository. AlertSays also
        // closes the alert.
        AlertSays(app.Get<ILocalisationRepository>().ZoneMap_Search_NoResults);
        Assert.Equal("9999", (string)app.Calls("V1/Zone/Search").Last()["ZoneId"]);
        // The last fragment is still the zone map, so an unknown id leaves the screen where it
        // was.
        Assert.IsType<ZoneMapFragment>(Host.Run(() => ((MainActivity)Host.Current).SupportFragmentManager.Fragments.Last()));

        Type(Resource.Id.zoneId, "1201");
        Tap(Resource.Id.nextButton);
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.Session_Create_Fragment_Button)) != null, "the session form");
        // Off-street zone 1201 at Level 1 opens the form with its bay card shown.
        Assert.Equal(("1201", "Level 1", ViewStates.Visible), (Text(Resource.Id.Session_Create_Fragment_ZoneIdTextField),
            Text(Resource.Id.Session_Create_Fragment_ZoneNameTextField), Host.Run(() => View<View>(Resource.Id.Session_Create_Fragment_BayCard).Visibility)));
    }

    [Fact]
    public void OnStreetSession_CardDeclined_NoSessionIsMade()
    {
        // The count is read before the attempt, so the decline can be shown to add nothing.
        var sessions = app.Account().Sessions.Count;
        ToPayment();
        Tap(Resource.Id.pay_button);
        // The card keeps its default backend setting here, so the backend declines the payment.
        AlertSays("The payment was declined by the card issuer.");
        // The confirm request's payment token named the seed card.
        Assert.Equal(Card, (Guid)app.Calls("V2/Session/Zoned/Provisional/Confirm").Last()["PaymentToken"]["CardGuid"]);
        Assert.Equal(sessions, app.Account().Sessions.Count);
    }

    [Fact]
    public void OnStreetSession_CreatedConfirmedAndPaid_IsActive()
    {
        var sessions = app.Account().Sessions.Count;
        ToPayment();
        // Payment is turned on only after the payment screen is reached, and the finally block
        // turns it off again for later tests.
        app.Backend.State.SetCardPays(Card);
        SessionDetails paid = null;
        try
        {
            Tap(Resource.Id.pay_button);
            AlertSays(app.Get<ILocalisationRepository>().Session_Confirm_Success_Message); // then home
            // Single over the sessions past the earlier count fails if the payment made none, or
            // made more than one.
            paid = app.Account().Sessions.Skip(sessions).Single();
            Assert.Equal((3.50m, "ABC123", BeachNorth), (paid.Amount, paid.Vehicle, paid.ZoneGuid));
            // Its start and end are 30 minutes apart, the session form's default length at $3.50.
            Assert.Equal(30, (paid.EndTimeUTC.Value - paid.StartTimeUTC).TotalMinutes);
            // The running session is listed on the home screen, and opening it shows its cost and
            // vehicle.
            Row(Resource.Id.recyclerview, "Beach Road North");
            Assert.Equal(("$ 3.50", "ABC123"), (Text(Resource.Id.costTotalValue), Text(Resource.Id.vehicleValue)));
        }
        finally
        {
            app.Backend.State.SetCardPays(Card, false);
            // paid stays null if the test fails before the new session is found, and then nothing
            // is ended.
            if (paid != null) End(paid);
        }
    }

    [Fact]
    public void Home_ARunningSessionOpens_AndIsExtended()
    {
        // The session started ten minutes ago and was booked for 60 minutes, so it has 50 minutes
        // left.
        var start = Now.Minus(Duration.FromMinutes(10));
        var session = Add(new SessionDetails
        {
            Location = "Beach Road North, bay 1", LocationAddress = "Beach Road, Bondi NSW 2026", SiteGuid = new SiteGuid(Beach), ZoneGuid = BeachNorth, IsOnStreet = true, CanExtend = true,
            StartTimeUTC = start, StartTimeLocal = start.InUtc().LocalDateTime, EndTimeUTC = start.Plus(Duration.FromMinutes(60)), EndTimeLocal = start.Plus(Duration.FromMinutes(60)).InUtc().LocalDateTime,
            Amount = 7, PayerAmountGross = 7, Vehicle = "ABC123", VehicleGuid = new VehicleGuid(Vehicle),
        });
        // History syncs the new session into the app before Home lists it.
        History();
        Home();
        Row(Resource.Id.recyclerview, "Beach Road North, bay 1");
        Tap(Resource.Id.button1);
        // The first duration button reads "30 min" once the extension form has loaded.
        WaitFor(() => Host.Run(() => View<TextView>(Resource.Id.zoneButton1)?.Text) == "30 min", "the extension form");
        Tap(Resource.Id.zoneButton1);
        TapWhenEnabled(Resource.Id.Button, "the extension form");
        TapWhenEnabled(Resource.Id.button, "the extension's confirm screen");
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.pay_button)) != null, "the extension's payment screen");
        app.Backend.State.SetCardPays(Card);
        try
        {
            Tap(Resource.Id.pay_button);
            AlertSays(app.Get<ILocalisationRepository>().Session_Extension_Confirm_Success_Message);
            // The end moves from 60 to 90 minutes after the start: the booked hour plus the
            // 30-minute extension.
            Assert.Equal(90, (Backend(session.Guid).EndTimeUTC.Value - start).TotalMinutes);
            // The backend amount becomes the original 7 plus 3.50, which is 10.50.
            Assert.Equal(7 + 3.50m, Backend(session.Guid).Amount);
        }
        finally
        {
            app.Backend.State.SetCardPays(Card, false);
            End(session);
        }
    }

    [Fact]
    public void SessionDetail_ARunningSessionWithNoEndYet_OpensItsExtension()
    {
        var start = Now.Minus(Duration.FromMinutes(10));
        // With no end time set, the detail screen must still open this session's extension.
        var session = Add(new SessionDetails
        {
            Location = "Beach Road North, bay 2", LocationAddress = "Beach Road, Bondi NSW 2026", SiteGuid = new SiteGuid(Beach), ZoneGuid = BeachNorth, IsOnStreet = true, CanExtend = true,
            StartTimeUTC = start, StartTimeLocal = start.InUtc().LocalDateTime, Amount = 7, PayerAmountGross = 7, Vehicle = "ABC123", VehicleGuid = new VehicleGuid(Vehicle),
        });
        try
        {
            // The syncs and taps run inside try, so End runs even when one of them fails.
            History();
            Home();
            Row(Resource.Id.recyclerview, "Beach Road North, bay 2");
            Tap(Resource.Id.button1);
            WaitFor(() => Host.Run(() => View<TextView>(Resource.Id.zoneButton1)?.Text) == "30 min", "the extension form");
        }
        finally { End(session); }
    }

    [Fact]
    public void SessionHistory_DetailRetriesThePayment_AndResendsTheReceipt()
    {
        var start = Now.Minus(Duration.FromDays(2));
        // The session ended two days ago and PaymentInvalid is set, which gives its detail view
        // the card retry button.
        var session = Add(new SessionDetails
        {
            Location = "Beach Road North, bay 2", LocationAddress = "Harbour Street, Sydney NSW 2000", SiteGuid = new SiteGuid(Beach), ZoneGuid = BeachNorth, IsOnStreet = true, PaymentInvalid = true,
            StartTimeUTC = start, StartTimeLocal = start.InUtc().LocalDateTime, EndTimeUTC = start.Plus(Duration.FromHours(1)), EndTimeLocal = start.Plus(Duration.FromHours(1)).InUtc().LocalDateTime,
            Amount = 7, PayerAmountGross = 7, Vehicle = "ABC123", VehicleGuid = new VehicleGuid(Vehicle),
        });
        History();
        // Finished sessions are opened from the history list, not from the home screen.
        Row(Resource.Id.appSessionHistoryFragment_mainTable, "Beach Road North, bay 2");
        Assert.Equal(("$ 7.00", "ABC123"), (Text(Resource.Id.costTotalValue), Text(Resource.Id.vehicleValue)));

        app.Backend.State.SetCardPays(Card);
        try
        {
            // The card button retries the failed payment while payment is turned on.
            Tap(Resource.Id.IA10SessionDetailViewError_ButtonCard);
            AlertSays("The session is now paid.");
        }
        finally { app.Backend.State.SetCardPays(Card, false); }
        // The backend cleared the invalid-payment flag after the retry succeeded.
        Assert.False(Backend(session.Guid).PaymentInvalid);

        // Sends a receipt resend request, and the backend records the session's guid with it.
        Tap(Resource.Id.button1);
        AlertSays($"The receipt is on its way to {Email}.");
        Assert.Equal(session.Guid, (Guid)app.Calls("V1/Session/Receipt/Resend").Last()["SessionGuid"]);
    }

    /// <summary>An off-street session running at Harbour Street, with no vehicle yet; opened from the history.</summary>
    SessionDetails OffStreet()
    {
        var start = Now.Minus(Duration.FromHours(1));
        // A random four-character suffix makes the location unique, because RowView matches whole
        // texts and earlier sessions stay in the history.
        var session = Add(new SessionDetails
        {
            Location = $"Harbour Street Car Park, gate {Guid.NewGuid().ToString()[..4]}", LocationAddress = "12 Harbour Street, Sydney NSW 2000", SiteGuid = new SiteGuid(Harbour), IsOffStreet = true, RequireVehicle = true,
            StartTimeUTC = start, StartTimeLocal = start.InUtc().LocalDateTime, Vehicle = "",
        });
        History();
        // Opening the row leaves the test on this session's detail screen.
        Row(Resource.Id.appSessionHistoryFragment_mainTable, session.Location);
        return session;
    }

    [Fact]
    public void SessionDetail_AttachesAVehicle_AndValidatesTheParkingByScanningACode()
    {
        var session = OffStreet();
        try
        {
            Assert.Equal(session.Location, Text(Resource.Id.siteName));
            // With RequireVehicle set, the card button offers a choice of vehicle.
            Tap(Resource.Id.IA10SessionDetailViewError_ButtonCard);
            // The choice list is the RecyclerView inside the newest dialog that has one.
            RecyclerView Choice() => Host.Dialogs.Select(d => d.Window.DecorView.FindViewById<RecyclerView>(Resource.Id.recyclerview)).LastOrDefault(v => v != null);
            WaitFor(() => Host.Run(() => Choice() is { ChildCount: > 0 } list && Texts(list.GetChildAt(0)).Contains("Blue hatchback (ABC123)")), "the vehicle choice");
            Host.Run(() => Choice().GetChildAt(0).PerformClick());
            AlertSays("ABC123 is now attached to this session.");
            // The backend now holds the vehicle and no longer requires one.
            Assert.Equal(("ABC123", false), (Backend(session.Guid).Vehicle, Backend(session.Guid).RequireVehicle));

            // An unknown code is refused; the site's code validates the session.
            Tap(Resource.Id.button2);
            // The scanner fragment is found by its type name.
            WaitFor(() => Host.Run(() => Host.Current is MainActivity m && m.SupportFragmentManager.Fragments.Last().GetType().Name == "SessionValidationFragment"), "the scanner");
            ZXingScannerFragmentX.ShowCode("NOT-A-CODE");
            AlertSays("This code is not recognised.");
            // The scanner is opened again for the second code.
            Tap(Resource.Id.button2);
            ZXingScannerFragmentX.ShowCode("CINEMA-7");
            AlertSays("Your parking at Harbour Street Car Park is validated.");
            // The validation is recorded as an event of type Validation whose details are the
            // scanned code.
            Assert.Equal("CINEMA-7", Backend(session.Guid).EventDetails.Single(e => e.Type == SessionEndUserEventTypeEnum.Validation).Details);
        }
        finally { End(session); }
    }

    [Fact]
    public void SessionTransfer_ToAnotherUsersId_AShortIdIsRefused()
    {
        var session = OffStreet();
        try
        {
            Tap(Resource.Id.button1);
            // Four digits are too short, so the error label shows and Next stays disabled.
            Type(Resource.Id.dorriBexIdView_textField, "1002");
            Assert.Equal(("DorriBex Id should be 12 digits", false),
                (Text(Resource.Id.appSessionTransferFragment_dorriBexIdErrorLabel), Host.Run(() => View<View>(Resource.Id.appSessionTransferFragment_nextButton).Enabled)));
            // The same id padded to twelve digits is accepted.
            Type(Resource.Id.dorriBexIdView_textField, "000000001002");
            Tap(Resource.Id.appSessionTransferFragment_nextButton);
            AlertSays("The session was offered to Kim.");
            lock (app.Backend.State)
            {
                var transfer = app.Backend.State.Transfers.Last();
                // The offer runs from the seed user (1001) to 1002 for this session.
                Assert.Equal((session.Guid, 1001L, 1002L), (transfer.Session, transfer.From, transfer.To));
            }
        }
        finally { End(session); }
    }

    [Fact]
    public void SessionTransfer_OfferedByAnotherUser_AcceptedBecomesMine()
    {
        Home();
        SessionDetails offered;
        lock (app.Backend.State)
        {
            // The other seeded account is the one with DorriBex id 1002.
            var visitor = app.Backend.State.Accounts.Single(a => a.Details.DorriBexId == 1002);
            var start = Now.Minus(Duration.FromHours(1));
            // The session belongs to the other account, and Touch is applied before it is added,
            // as in Add.
            visitor.Sessions.Add(offered = app.Backend.State.Touch(new SessionDetails
            {
                Guid = Guid.NewGuid(), Location = $"Harbour Street Car Park, gate {Guid.NewGuid().ToString()[..4]}", SiteGuid = new SiteGuid(Harbour), IsOffStreet = true,
                StartTimeUTC = start, StartTimeLocal = start.InUtc().LocalDateTime, Vehicle = "XYZ789", Currency = "AUD", DiscountCalcText = "", DiscountName = "",
            }));
            // The other user offers it from their phone; the backend tells this one with its next phone info.
            app.Backend.State.TransferInitiate(new SessionTransferRequest { SessionId = new SessionGuid(offered.Guid), RecipientDorriBexId = 1001 }, visitor);
        }
        app.Get<ITopicPublisher>().Publish(new PhoneInfoTopic());
        // The offer dialog is found by its exact message. Only a visible "Accept" button counts.
        Button Accept() => Host.Dialogs.OfType<AlertDialog>().Where(d => d.Message == $"Kim offers you the session at {offered.Location}.").SelectMany(d => Tree(d.Window.DecorView))
            .OfType<Button>().FirstOrDefault(b => b.Text == "Accept" && b.Visibility == ViewStates.Visible);
        WaitFor(() => Host.Run(Accept) != null, "the offer");
        Host.Run(() => Accept().PerformClick());
        AlertSays("The session is now yours; attach one of your vehicles to it.");

        // After acceptance the seed account holds a session with the same unique location.
        var mine = app.Account().Sessions.Single(s => s.Location == offered.Location);
        // The moved session has no vehicle and needs one, and the other account's copy is marked
        // deleted. End runs even when these checks fail.
        try { Assert.Equal(("", true, true), (mine.Vehicle, mine.RequireVehicle, offered.Deleted)); }
        finally { End(mine); }
    }

}
