/*
 * Drives the services the app starts, through the shared AppFixture, the seeded backend and the
 * Host that runs work on the app's UI thread. The tests cover the localised-string sync paging,
 * the user's synced items in the repository, a control message that comes back with phone info,
 * the upgrade resync, a logout held back by an open session, and a booking whose card declines.
 * Tests that change shared state put it back or leave the sign-in in place, so later tests in the
 * "App" collection still run: the sync levels are restored in a finally block, and the logout
 * dialog is refused.
 */
using System.Reflection;
using Android.App;
using Android.Content;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Notification;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields;
using DorriBex.Mobile.Application.User.Common.Services;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Activities.Login;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;
using Xunit;

namespace DorriBex.Mobile.App.Tests;

// The jobs of the services the start joins, against the backend stand-in's example seed.
[Collection("App")]
public class ServiceTests(AppFixture app)
{

    [Fact]
    public void Sync_PagesFromTheStoredLevelUntilNoMoreData()
    {
        // The seed's strings at levels 7..17, five a page: the second page starts at the fifth one's level.
        var levels = app.Calls("V2/Sync/LocStrings").Take(2).Select(r => (ulong)r["SyncLevel"]);
        Assert.Equal(new ulong[] { 0, 11 }, levels);
        var repo = app.Repo();
        // The sync runs in the background, so the test waits. A stored level of 17, the last
        // seeded string's level, shows that the third and final page was saved.
        AppFixture.WaitFor(() => repo.SyncLevel_GetLongFor("LocalisedString") == 17UL, "the third page");
        // Reading one string back by key and language shows that the pages' contents were stored,
        // not just their levels.
        Assert.Equal("Something went wrong", repo.LocalisedString_GetBy_KeyLangPair("Error_Title", "en").Value);
    }

    [Fact]
    public void Sync_StoresTheUsersItems()
    {
        var repo = app.Repo();
        // Each lookup uses a typed guid that matches the backend seed's ids. A missing row would
        // fail on the property access.
        var vehicle = repo.Vehicle_Get(new VehicleGuid(new Guid("7e100000-0000-4000-8000-000000000001")));
        Assert.Equal(("ABC123", "Blue hatchback"), (vehicle.Plate, vehicle.DisplayName));
        Assert.Equal(CreditCardStateEnum.Active, repo.CreditCard_Get(new CardGuid(new Guid("ca4d0000-0000-4000-8000-000000000001"))).State);
        Assert.Equal("Your permit renews soon", repo.Alert_Get(new AlertGuid(new Guid("a1e70000-0000-4000-8000-000000000001"))).Heading);
        Assert.Equal("Harbour Street Car Park", repo.Site_Get(new SiteGuid(new Guid("5a1e0000-0000-4000-8000-000000000001"))).Name);
    }

    [Fact]
    public void PhoneInfo_ControlMessageIsProcessedAsANotification()
    {
        // Only sessions syncs made after this moment count, so a sync from start-up cannot satisfy
        // the wait.
        var since = DateTime.Now;
        var user = app.Get<ISettingsRepository>().User_Guid;
        // The message is queued for the seed account and carries this device's user guid with
        // Force set.
        app.Backend.State.QueueControlMessage(AppFixture.Email, new SessionsDirtiedNotification { UserGuid = user, Force = true });
        // Publishing PhoneInfoTopic starts the phone-info exchange that picks up the queued
        // message.
        app.Get<ITopicPublisher>().Publish(new PhoneInfoTopic());
        AppFixture.WaitFor(() => app.Calls("V1/Sync/Sessions", since).Any(), "the sessions sync");
        Assert.Equal(0UL, (ulong)app.Calls("V1/Sync/Sessions").Last()["SyncLevel"]); // forced: from the start
    }

    [Fact]
    public void UpgradeService_FromBefore185ResyncsEverything_AndStoresTheVersion()
    {
        var settings = app.Get<ISettingsRepository>();
        var context = app.Get<IAppContext>();
        Assert.Equal((context.Version, context.Build), (settings.LastKnownVersion, settings.LastKnownBuild)); // the start's own check
        var repo = app.Repo();
        // The levels are kept so that the finally block can write them back, because the upgrade
        // clears every one.
        var levels = repo.SyncLevels_GetAll();
        try
        {
            settings.LastKnownVersion = "1.0.1.84";
            // A fresh instance gets its dependencies from the app's provider. It is separate from
            // the instance started with the app.
            var upgrade = ActivatorUtilities.CreateInstance<UpgradeService>(DorriBexApp.ServiceProvider);
            // Initialise is non-public, so it is invoked by reflection with no arguments.
            typeof(UpgradeService).GetMethod("Initialise", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(upgrade, null);
            Assert.Empty(repo.SyncLevels_GetAll());
            Assert.Equal((1.84M, context.Version), (upgrade.LastVersion, settings.LastKnownVersion));
        }
        finally
        {
            // Every saved level is written back; without this the next sync of each key would
            // start again from zero.
            foreach (var (key, level) in levels) repo.SyncLevel_Update(key, level);
        }
    }

    [Fact]
    public void UserManager_LogoutRefusedWhileASessionIsOpen_ThenAsksToConfirm()
    {
        var repo = app.Repo();
        // The new session has no end time, which is what makes it count as open for the logout
        // check.
        var open = new SessionDO { Guid = new SessionGuid(Guid.NewGuid()) };
        repo.Save(open);
        var users = app.Get<IUserManager>();
        // Logout runs on the UI thread, and WaitIdle lets its notice appear before the checks.
        Host.Run(users.UserInitiatedLogout);
        Host.WaitIdle();
        Assert.True(app.Get<IAppContext>().UserLoggedIn);
        AppFixture.WaitFor(() => Host.Output.Any(l => l.Contains("OPEN SESSION")), "the open session notice");
        // Back closes the open-session notice, so the second attempt starts with no dialog.
        Host.Back();

        // Giving the session an end time closes it, so the second logout asks for confirmation
        // instead of refusing.
        open.EndTimeUTC = NodaTime.SystemClock.Instance.GetCurrentInstant();
        repo.Save(open);
        Host.Run(users.UserInitiatedLogout);
        Host.WaitIdle();
        var confirm = (AlertDialog)Host.Dialogs.Last();
        Assert.Contains(Host.Output, l => l.Contains("Are you sure you want to logout?"));
        Host.Press(confirm, DialogButtonType.Negative); // the wipe itself would end the shared sign-in
        Assert.True(app.Get<IAppContext>().UserLoggedIn);
    }

    [Fact]
    public async Task BookingForm_ASubmitTheCardDeclines()
    {
        var form = app.Get<IBookingFormSubmitService>();
        // Start returns whether the form loaded for the Harbour Street site; its fields are filled
        // afterwards.
        Assert.True(await form.Start(new SiteGuid(new Guid("5a1e0000-0000-4000-8000-000000000001"))));
        Host.WaitIdle();
        // Two days ahead keeps the booking in the future. The field titled "Arrive" takes that
        // time and every other date field takes three hours later.
        var now = NodaTime.SystemClock.Instance.GetCurrentInstant().InUtc().LocalDateTime.PlusDays(2);
        foreach (var field in form.Model.Fields)
            switch (field)
            {
                case DateTimeFieldSubmitModel date: date.Value = field.Title == "Arrive" ? now : now.PlusHours(3); break;
                case TextFieldSubmitModel text: text.Value = "Visit"; break;
            }
        // Only output after this count is searched, so an earlier "declined" line cannot satisfy
        // the wait.
        var shown = Host.Output.Count;
        Host.Run(() => form.Submit(() => { }));
        AppFixture.WaitFor(() => Host.Output.Skip(shown).Any(l => l.Contains("declined")), "the declined charge");
        // Pressing the positive button closes the decline alert so no dialog is left for the next
        // test.
        Host.Press((AlertDialog)Host.Dialogs.Last(), DialogButtonType.Positive);
    }
}
