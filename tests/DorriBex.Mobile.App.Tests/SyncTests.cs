/*
 * These tests drive the running app through the AppFixture helpers and change the fixture's
 * backend directly, standing in for another phone of the same user or for the server. Push
 * serializes a notification into a RemoteMessage's "Notification" entry and sends it through
 * Firebase messaging, so the app handles it as it would a real push. Each test then waits for the
 * screen, the files or the backend record to show the app's response. Backend changes hold the
 * lock on app.Backend.State.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle;
using DorriBex.Common.Mobile.Application.UserLib.Notification;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Services;
using Firebase.Messaging;
using NodaTime;
using Xunit;
using static DorriBex.Mobile.App.Tests.AppFixture;

namespace DorriBex.Mobile.App.Tests;

// What the app starts by itself: the syncs on pull to refresh and on a push message, the log upload and the
// notification token's registration.
[Collection("App")]
public class SyncTests(AppFixture app)
{
    /// <summary>
    /// Reads the text of each pick-list row in the main table, which is the list of vehicle names
    /// on screen.
    /// </summary>
    static string[] Vehicles() => Rows(Resource.Id.mainTable, Resource.Id.txtPickListValue);

    /// <summary>The server's push message, as Firebase hands it to the app's messaging service.</summary>
    void Push(NotificationBase notification)
    {
        // The notification carries the app's own environment before it is serialized.
        notification.Environment = app.Get<ISettingsRepository>().Environment;
        FirebaseMessaging.Send(new RemoteMessage(new Dictionary<string, string> { ["Notification"] = app.Get<ICustomSerialization>().SerializeObject(notification) }));
        // Waiting for idle lets the app finish handling the message before the caller checks the
        // screen.
        Host.WaitIdle();
    }

    [Fact]
    public void VehicleList_FollowsTheServer_OnPullToRefresh_AndOnAPushForThisUserOnly()
    {
        Home();
        Pick(1, Resource.Id.leftDrawer);
        VehicleDetails other;
        // The backend state is shared with the fixture's serving code, so every change here holds
        // its lock.
        lock (app.Backend.State) // another phone of the user's adds a vehicle
            other = app.Backend.State.VehicleAdd(new VehicleAddRequest { DisplayName = "Other phone's car", Plate = "SRV100", State = "Victoria (VIC)" }, app.Account()).Item;

        Host.Run(() => View<SwipeRefreshLayout>(Resource.Id.swipeRefresh).PullToRefresh());
        WaitFor(() => Vehicles().Contains("Other phone's car"), "the refreshed list");

        lock (app.Backend.State)
            app.Backend.State.VehicleRemove(new VehicleRemoveRequest { Guid = new VehicleGuid(other.Guid) }, app.Account());
        // A fresh random user guid stands for another user's push. The pause and idle wait give
        // any sync it wrongly started time to finish, so the assertion below proves nothing was
        // refreshed.
        Push(new VehiclesDirtiedNotification { UserGuid = new UserGuid(Guid.NewGuid()) }); // another user's
        Thread.Sleep(500);
        Host.WaitIdle();
        Assert.Contains("Other phone's car", Vehicles());
        // The same kind of push naming the signed-in user must start the sync that drops the
        // removed car.
        Push(new VehiclesDirtiedNotification { UserGuid = app.Get<ISettingsRepository>().User_Guid });
        WaitFor(() => !Vehicles().Contains("Other phone's car"), "the list after the push");
    }

    [Fact]
    public void SiteCardList_FollowsTheServer_OnAPush_AndTheNextSyncAsksOnlyForLaterChanges()
    {
        Home();
        Pick(2, Resource.Id.leftDrawer);
        Tap(Resource.Id.payment_type_screen_button_2);
        static string[] Cards() => Rows(Resource.Id.credit_card_list_screen_recyclerView, Resource.Id.name_label);
        CreditCardDetails card;
        lock (app.Backend.State) // another phone of the user's adds a card for sites
            app.Account().Cards.Add(card = app.Backend.State.Touch(new CreditCardDetails
            {
                Guid = Guid.NewGuid(), DisplayName = "Other phone's site card", Number = "\u2022\u2022\u2022\u2022 4444",
                State = CreditCardStateEnum.Active, Expiry = new LocalDateTime(2030, 11, 1, 0, 0), IsSite = true,
            }));
        // This is the card's sync level right after the server added it. The later sync request is
        // expected to send this value back.
        var level = card.SyncLevel;

        Push(new CreditCardDirtiedNotification { UserGuid = app.Get<ISettingsRepository>().User_Guid });
        WaitFor(() => Cards().Contains("Other phone's site card"), "the list after the push");

        // Taking the time here lets app.Calls return only requests made after this point. The
        // first of those is then the sync that follows the deletion.
        var since = DateTime.Now;
        lock (app.Backend.State)
            app.Backend.State.Touch(card).Deleted = true;
        Push(new CreditCardDirtiedNotification { UserGuid = app.Get<ISettingsRepository>().User_Guid });
        WaitFor(() => !Cards().Contains("Other phone's site card"), "the list without it");
        // The request carries the level the app already reached, so the server answers with later
        // changes only.
        Assert.Equal(level, (ulong)app.Calls("V1/Sync/CreditCard", since).First()["SyncLevel"]); // the card is not asked for again
    }

    [Fact]
    public void LogUpload_SendsAndDeletesTheWrittenLogs_NotTheOneInUse()
    {
        app.Get<ISettingsRepository>().DetectionLogUrl = app.Backend.Url; // as the host points the app's URLs at the backend
        var settings = app.Get<IBusinessSettingsProvider>();
        var detection = Directory.CreateDirectory(settings.DetectionDataLogDirectory).FullName;
        // The file name has the timestamp form the upload keeps. The backend stores it under a
        // name ending in "-detection-" plus this name, as checked below.
        var file = Path.Combine(detection, "20261201_101500.log");
        File.WriteAllText(file, "{\"detection\":1}");
        // This is the one file in the app's log directory, next to the detection directory. Single
        // fails the test unless exactly one exists.
        var current = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(detection)!, app.Get<IAppSettings>().LogDirectoryName)).Single();

        // Runs the upload now instead of waiting for the log manager's own schedule.
        app.Get<DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging.ILogManager>().ProcessNow();
        WaitFor(() => !File.Exists(file), "the upload");
        lock (app.Backend.State)
            Assert.Contains(app.Backend.State.Logs, l => l.EndsWith("-detection-20261201_101500.log") && File.ReadAllText(l) == "{\"detection\":1}");
        Assert.True(File.Exists(current));
    }

    [Fact]
    public void NotificationToken_RegisteredAtSignIn_AndANewOneReplacesIt()
    {
        var token = app.Get<ISettingsRepository>().NotificationToken_Token; // Firebase's token for the device
        // The token in the settings must already be on the account from sign-in.
        Assert.Equal(token, app.Account().NotificationToken);
        try
        {
            // The service is called directly, the way Firebase reports a rotated token.
            new FcmMessagingService().OnNewToken("new-device-token");
            WaitFor(() => app.Account().NotificationToken == "new-device-token", "the new token's registration");
            Assert.Equal("new-device-token", app.Get<ISettingsRepository>().NotificationToken_Token);
        }
        finally
        {
            // Restoring the first token keeps the account as sign-in left it for the other tests
            // in the "App" collection.
            new FcmMessagingService().OnNewToken(token);
            WaitFor(() => app.Account().NotificationToken == token, "the token back");
        }
    }
}
