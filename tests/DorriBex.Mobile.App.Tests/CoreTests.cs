/*
 * Checks the app's data layer and core services directly, taking them from the running app's
 * service container and opening its SQLite database file, with no screens involved. Tests save
 * rows through a scoped repository, read them back through the repository, a provider or a raw
 * connection, and delete or restore them in finally blocks. Localisation tests publish a change
 * topic so that the texts are read again from the stored rows and the current culture. Every
 * sample time derives from one reference local time, Noon, which also serves as the reference day
 * for formatting.
 */
using System.Globalization;
using System.Reflection;
using Android.App;
using Android.Content;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Localisation;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Extensions;
using Xunit;

namespace DorriBex.Mobile.App.Tests;

// The rules of the app's core, through the started app's own container and database. Rows a test
// adds are removed again and what it changes is put back, so the shared sign-in stays as it was.
[Collection("App")]
public class CoreTests(AppFixture app)
{
    /// <summary>
    /// The reference local time for every sample time value and the reference day for date
    /// formatting; its day is a Wednesday.
    /// </summary>
    static readonly LocalDateTime Noon = new(2024, 5, 1, 12, 30);


    /// <summary>
    /// A new raw connection to the same database file the app uses, for reading and deleting rows
    /// outside the repository; callers dispose it.
    /// </summary>
    SQLiteConnection Db() => new(NullLogger.Instance, app.Get<ISQLiteConfiguration>().DBFileName);

    /// <summary>
    /// Deletes the rows over one connection; the finally blocks use it to undo what a test saved.
    /// </summary>
    void Delete(params SQLiteDOBase[] rows)
    {
        using var db = Db();
        foreach (var row in rows) db.Delete(row);
    }

    /// <summary>
    /// Publishing this topic makes the localisation repository load its texts again, so stored
    /// overrides and a changed culture take effect.
    /// </summary>
    void TextsReload() => app.Get<ITopicPublisher>().Publish(new LocalisationChangedTopic());

    /// <summary>
    /// Gives a sample value for a column's type, so that a saved row can be compared with the row
    /// read back: nullable types use their underlying type, enums their last value, guids a new
    /// guid, and time types the reference Noon.
    /// </summary>
    static object Sample(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type == typeof(string)) return "x";
        if (type == typeof(bool)) return true; // Deleted too: the live lookups pass the rows by
        if (type.IsEnum) return Enum.GetValues(type).Cast<object>().Last();
        if (type == typeof(Guid)) return Guid.NewGuid();
        // Typed guid wrappers are made through their parameterless constructor and given a new
        // guid as a string through Bind.
        if (typeof(IGuidTyped).IsAssignableFrom(type))
        {
            var guid = (IGuidTyped)Activator.CreateInstance(type);
            guid.Bind(Guid.NewGuid().ToString());
            return guid;
        }
        if (type == typeof(Instant)) return Noon.InUtc().ToInstant();
        if (type == typeof(LocalDateTime)) return Noon;
        if (type == typeof(LocalDate)) return Noon.Date;
        if (type == typeof(DateTime)) return Noon.ToDateTimeUnspecified();
        // Any other column type, a numeric one, takes 7.5 converted: it stays 7.5 for double or
        // decimal and rounds to even for integers, giving 8.
        return Convert.ChangeType(7.5, type);
    }

    [Fact]
    public void Schema_HoldsEachDO_SavedAndReadBack()
    {
        var repo = app.Repo();
        using var db = Db();
        // Every subclass of the row base type in the repository's assembly is a table; the count
        // of 21 pins that set, so adding or removing a row type fails here until the number
        // changes with it.
        var types = typeof(DBRepository).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SQLiteDOBase))).ToList();
        Assert.Equal(21, types.Count);
        // The version row is left out of the round trip.
        foreach (var type in types.Where(t => t != typeof(DBVersionDO)))
        {
            var item = (SQLiteDOBase)Activator.CreateInstance(type);
            // Only public settable columns other than the primary key are filled and compared; the
            // row is found again by Identity.
            var columns = type.GetProperties().Where(p => p.IsDefined(typeof(ColumnNameAttribute)) && !p.IsDefined(typeof(PrimaryKeyAttribute)) && p.SetMethod?.IsPublic == true).ToList();
            columns.ForEach(p => p.SetValue(item, Sample(p.PropertyType)));
            repo.Save(item);
            try
            {
                // Table is a generic method, so it is called through reflection with the row type
                // to read the whole table over the raw connection.
                var rows = (IEnumerable<object>)typeof(SQLiteConnection).GetMethod("Table").MakeGenericMethod(type).Invoke(db, null);
                var back = rows.Cast<SQLiteDOBase>().Single(r => r.Identity == item.Identity);
                // Each column must come back equal to its sample, and a mismatch fails with the
                // type and property name.
                columns.ForEach(p => Assert.True(Equals(p.GetValue(item), p.GetValue(back)), $"{type.Name}.{p.Name}"));
            }
            finally { db.Delete(item); }
        }
        // SQLiteLib's settings repository leaves Deleted unset; the app's own lookup still finds it.
        app.Get<ISQLiteSettingsRepository>().Value_Set("Test_Setting", "abc");
        Assert.Equal("abc", ((DBRepository)repo).Setting_Get("Test_Setting").Value);
        ((DBRepository)repo).Setting_Delete("Test_Setting");
    }

    [Fact]
    public void OpenSessionCount_LastsUntilAnEndTimeIsSet()
    {
        // The counts are taken first and compared as differences because the shared database may
        // already hold sessions.
        var repo = app.Repo();
        var (open0, all0) = (repo.Sessions_GetAllOpen_Count(), repo.Sessions_Count());
        // The first row has a start and no end, the second has an end time, and the third is
        // marked deleted; only the first counts as open, and the deleted one counts in neither
        // total.
        var open = new SessionDO { Guid = new SessionGuid(Guid.NewGuid()), StartTimeLocal = Noon };
        var ended = new SessionDO { Guid = new SessionGuid(Guid.NewGuid()), EndTimeLocal = Noon, EndTimeUTC = Noon.InUtc().ToInstant() };
        var deleted = new SessionDO { Guid = new SessionGuid(Guid.NewGuid()), Deleted = true };
        try
        {
            repo.Save(open);
            repo.Save(ended);
            repo.Save(deleted);
            Assert.Equal((open0 + 1, all0 + 2), (repo.Sessions_GetAllOpen_Count(), repo.Sessions_Count()));
            // Setting only the UTC end time closes the session, so the open count falls back to
            // where it began.
            open.EndTimeUTC = Noon.InUtc().ToInstant();
            repo.Save(open);
            Assert.Equal(open0, repo.Sessions_GetAllOpen_Count());
        }
        finally { Delete(open, ended, deleted); }
    }

    [Fact]
    public void CreditCardExists_OnlyForALiveActiveCard()
    {
        var repo = app.Repo();
        var card = repo.CreditCard_Get(new CardGuid(new Guid("ca4d0000-0000-4000-8000-000000000001"))); // the seed's one card
        // The card's state and Deleted flag are kept so the finally block can put the shared seed
        // card back.
        var (state, deleted) = (card.State, card.Deleted);
        try
        {
            Assert.True(repo.CreditCard_Exists());
            // An expired card no longer counts, and neither does an active card marked deleted;
            // the card must be both active and not deleted for Exists to be true.
            card.State = CreditCardStateEnum.Expired;
            repo.Save(card);
            Assert.False(repo.CreditCard_Exists());
            (card.State, card.Deleted) = (CreditCardStateEnum.Active, true);
            repo.Save(card);
            Assert.False(repo.CreditCard_Exists());
        }
        finally
        {
            (card.State, card.Deleted) = (state, deleted);
            repo.Save(card);
        }
    }

    [Fact]
    public void LocalResources_DeviceCultureDefaultsThenStoredOverrides_ReloadedOnChange()
    {
        var repo = app.Repo();
        var texts = app.Get<ILocalisationRepository>();
        // A stored en_us row overrides one text on an en-US device, while Ok has no stored row and
        // keeps its default.
        var over = new LocalisedStringDO { Key = "Error_Title", Lang = "en_us", Value = "Oops" };
        repo.Save(over);
        try
        {
            TextsReload();
            Assert.Equal(("Oops", "Ok"), (texts.Error_Title, texts.Ok));

            // A message in the device's locale, with a time on the reference day and an amount.
            var message = new LocalisedMessageModel
            {
                Messages = { ["en_au"] = "-", ["en_us"] = "Ends {0}, {1}" },
                Parameters = { new() { Type = MessageParameterTypeEnum.DateTimeType, Value = "2024-05-01T14:30:00" }, new() { Type = MessageParameterTypeEnum.CurrencyType, Value = "2.5" } }
            };
            // Traced: the en_us template is chosen for the device's culture, the time parameter
            // becomes 02:30 PM in twelve-hour form, and the currency 2.5 becomes $ 2.50 with two
            // decimals.
            Assert.Equal("Ends 02:30 PM, $ 2.50", message.Build(Noon.Date, texts, app.Get<ILocalResourceManager>()));
        }
        finally
        {
            // The override is deleted and the texts are loaded again before the default checks
            // below.
            repo.LocalisedString_Delete(over);
            TextsReload();
        }
        // The files' English defaults under a UK spelling reach an en-US device.
        Assert.Equal(("Error", "CONTACTLESS PARKING"), (texts.Error_Title, texts.Login_Instructions));

        // A culture with no text of its own falls back to en_au, with the en_au rows the sync stored;
        // a German device gets the German text.
        var culture = CultureInfo.CurrentUICulture;
        // The culture is set for the current thread and as the default for new threads, and
        // restored in finally so that later tests see en-US again.
        try
        {
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
            TextsReload();
            Assert.Equal(("SAVE", "Something's gone wrong"), (texts.ValueGet("User_DetailsEdit_Next_Button"), texts.Error_Title));
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            TextsReload();
            // de-DE has its own text for this key, so it differs from the en_au text the ja-JP
            // device got.
            Assert.Equal("RETTEN", texts.ValueGet("User_DetailsEdit_Next_Button"));
        }
        finally
        {
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = culture;
            TextsReload();
        }
    }

    [Fact]
    public void BusinessConfig_SiteAndUserDetectionSettingsFromStoredRows()
    {
        var repo = app.Repo();
        var provider = app.Get<IBusinessConfigDataProvider>();
        Assert.Equal(1500.0, provider.UserConfig_Get().ProximityConfig.Entry); // no stored row: the defaults
        // The site, zone and proximity rows share site code 77, and device ids 3 and 4 key the
        // zone and the proximity entries in the returned config.
        var site = new SiteDO { Guid = new SiteGuid(Guid.NewGuid()), Code = 77, Name = "Depot" };
        var zone = new ZoneConfigDO { SiteCode = 77, DeviceId = 3, Alpha = 0.5 };
        var proximity = new ProximityConfigDO { SiteCode = 77, DeviceId = 4, Entry = 900 };
        var user = new UserConfigDO { Proximity_Alpha = 0.7, Proximity_DurationUnder = 250 };
        try
        {
            foreach (var row in new SQLiteDOBase[] { site, zone, proximity, user }) repo.Save(row);
            var config = provider.SiteConfig_Get(77);
            Assert.Equal(("Depot", 0.5, 900.0), (config.Name, config.Zones[3].Alpha, config.Proximities[4].Entry));
            // An unknown site code gives a config with no zones, with no exception.
            Assert.Empty(provider.SiteConfig_Get(78).Zones);

            // Stored values win field by field; a stored active duration of 0 takes the defaults whole.
            var userConfig = provider.UserConfig_Get();
            // Alpha 0.7 and DurationUnder 250 come from the stored row, while Beta keeps its
            // default 0.05.
            Assert.Equal((1001L, 0.7, 0.05, (int?)250), (userConfig.DorriBexId, userConfig.ProximityConfig.Alpha, userConfig.ProximityConfig.Beta, userConfig.ProximityConfig.DurationUnder));
            user.Proximity_ActiveDuration = 0;
            repo.Save(user);
            userConfig = provider.UserConfig_Get();
            // Alpha is back at the default 0.95, not the stored 0.7.
            Assert.Equal((0.95, 10000.0), (userConfig.ProximityConfig.Alpha, userConfig.ProximityConfig.ActiveDuration));
        }
        finally { Delete(site, zone, proximity, user); }
    }

    [Fact]
    public void ResultProcessor_ShowsOneAlertPerFailedResult()
    {
        var processor = app.Get<IResultProcessorService>();
        var texts = app.Get<ILocalisationRepository>();
        // The dialogs already open are counted so that only the alerts these calls raise are
        // checked and closed.
        var before = Host.Dialogs.Count;
        // Network and server errors each show their alert and return false; a Success result with
        // no response also returns false, with the null-response alert; only a result carrying a
        // response returns true and shows nothing.
        Assert.False(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(HttpCallMobileResultEnum.HttpError)));
        Assert.False(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(HttpCallMobileResultEnum.ServerError)));
        Assert.False(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(HttpCallMobileResultEnum.Success)));
        Assert.True(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(new VehicleSyncResponse())));
        Host.WaitIdle();
        var shown = Host.Dialogs.Skip(before).Cast<AlertDialog>().ToList();
        // Each new alert is closed with its positive button so that none are left open for later
        // tests.
        foreach (var alert in shown) Host.Press(alert, DialogButtonType.Positive);
        Assert.Equal(new[] { texts.Error_Network, texts.Error_Http_ServerError, texts.Error_Response_Null }.Select(m => (texts.Error_Title, m)),
            shown.Select(a => (a.Title, a.Message)));
    }

    [Fact]
    public void NiceDate_NearbyDaysInWordsOthersInTheSessionDateFormat()
    {
        // The relative words and some short names come from the localisation sync (stored rows).
        var synced = new Dictionary<string, string> { ["Today"] = "Today", ["Tomorrow"] = "Tomorrow", ["Yesterday"] = "Yesterday",
            ["Next"] = "This {0}", ["Last"] = "Last {0}", ["Thu_Short"] = "Thu", ["Apr_Short"] = "Apr", ["May_Short"] = "May" };
        var repo = app.Repo();
        // The synced words are stored as en_us rows and deleted again in finally.
        var rows = synced.Select(s => new LocalisedStringDO { Key = s.Key, Lang = "en_us", Value = s.Value }).ToList();
        rows.ForEach(repo.Save);
        try
        {
            TextsReload();
            var texts = app.Get<ILocalisationRepository>();
            var wednesday = Noon.Date; // 1 May 2024
            // Formats the day lying the given number of days from the reference Wednesday, with
            // that Wednesday as today.
            string Nice(int days) => wednesday.PlusDays(days).NiceDate(wednesday, texts.Session_Date_Format, texts);
            // Traced: -1, 0 and 1 give the single words; +5 is the coming Monday, so This {0}
            // takes the short day name; -6 is the previous Thursday, so Last {0}.
            Assert.Equal(new[] { "Yesterday", "Today", "Tomorrow", "This Mon", "Last Thu" }, new[] { Nice(-1), Nice(0), Nice(1), Nice(5), Nice(-6) });
            // A day a week away is formatted in full with the session date format.
            Assert.Equal("Wed 8th May 2024", Nice(7));
            // The day number takes its English ordinal suffix: 11th, 21st, 22nd, 23rd.
            Assert.Equal(new[] { "Thu 11th Apr 2024", "Tue 21st May 2024", "Wed 22nd May 2024", "Thu 23rd May 2024" },
                new[] { Nice(-20), Nice(20), Nice(21), Nice(22) });
        }
        finally
        {
            rows.ForEach(repo.LocalisedString_Delete);
            TextsReload();
        }
    }
}
