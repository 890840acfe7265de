using System.Globalization;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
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
using DorriBex.Mobile.Application.User.Common.Services.Base;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Extensions;
using Xunit;

namespace DorriBex.Mobile.App.Tests;

// One class: the app's statics (Locator, the sync flag, the culture) are not shared between runs at once.
public class AppTests
{
    static readonly LocalDateTime Noon = new(2024, 5, 1, 12, 30);

    static object Sample(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type == typeof(string)) return "x";
        if (type == typeof(bool)) return true;
        if (type.IsEnum) return Enum.GetValues(type).Cast<object>().Last();
        if (type == typeof(Guid)) return Guid.NewGuid();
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
        return Convert.ChangeType(7.5, type);
    }

    [Fact]
    public void Schema_HoldsEachDO_SavedAndReadBack()
    {
        using var app = new App().Start();
        using var repo = app.Get<IDBRepository>();
        using var db = new SQLiteConnection(NullLogger.Instance, app.DBFile);
        var types = typeof(DBRepository).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SQLiteDOBase))).ToList();
        Assert.Equal(21, types.Count);
        foreach (var type in types.Where(t => t != typeof(DBVersionDO)))
        {
            var item = (SQLiteDOBase)Activator.CreateInstance(type);
            var columns = type.GetProperties().Where(p => p.IsDefined(typeof(ColumnNameAttribute)) && !p.IsDefined(typeof(PrimaryKeyAttribute)) && p.SetMethod?.IsPublic == true).ToList();
            columns.ForEach(p => p.SetValue(item, Sample(p.PropertyType)));
            repo.Save(item);
            var rows = (IEnumerable<object>)typeof(SQLiteConnection).GetMethod("Table").MakeGenericMethod(type).Invoke(db, null);
            var back = (SQLiteDOBase)Assert.Single(rows);
            Assert.Equal(item.Identity, back.Identity);
            columns.ForEach(p => Assert.True(Equals(p.GetValue(item), p.GetValue(back)), $"{type.Name}.{p.Name}"));
        }
        // SQLiteLib's settings repository leaves Deleted unset; the app's own lookup still finds it.
        app.Get<ISQLiteSettingsRepository>().Value_Set("Install_Guid", "abc");
        Assert.Equal("abc", ((DBRepository)repo).Setting_Get("Install_Guid").Value);
    }

    [Fact]
    public void OpenSessionCount_LastsUntilAnEndTimeIsSet()
    {
        using var app = new App().Start();
        using var repo = app.Get<IDBRepository>();
        var open = new SessionDO { StartTimeLocal = Noon };
        repo.Save(open);
        repo.Save(new SessionDO { EndTimeLocal = Noon, EndTimeUTC = Noon.InUtc().ToInstant() });
        repo.Save(new SessionDO { Deleted = true });
        Assert.Equal((1L, 2L), (repo.Sessions_GetAllOpen_Count(), repo.Sessions_Count()));
        open.EndTimeUTC = Noon.InUtc().ToInstant();
        repo.Save(open);
        Assert.Equal(0, repo.Sessions_GetAllOpen_Count());
    }

    [Fact]
    public void CreditCardExists_OnlyForALiveActiveCard()
    {
        using var app = new App().Start();
        using var repo = app.Get<IDBRepository>();
        repo.Save(new CreditCardDO { State = CreditCardStateEnum.Expired });
        Assert.False(repo.CreditCard_Exists());
        var card = new CreditCardDO { State = CreditCardStateEnum.Active };
        repo.Save(card);
        Assert.True(repo.CreditCard_Exists());
        card.Deleted = true;
        repo.Save(card);
        Assert.False(repo.CreditCard_Exists());
    }

    // A sync service as Services/Sync writes them: the request starts at the stored level, and the
    // highest level received is stored.
    class VehiclePager(IServiceScopeFactory factory, Func<VehicleSyncRequest, Task<HttpCallMobileResult<VehicleSyncResponse>>> api)
        : SyncServiceBase<VehicleSyncRequest, VehicleSyncResponse, VehicleDetails>(NullLogger.Instance)
    {
        protected override Func<VehicleSyncRequest, Task<HttpCallMobileResult<VehicleSyncResponse>>> ApiMethod => api;
        protected override bool SyncEnabled => true;

        protected override bool Request_Fill(VehicleSyncRequest request, bool force)
        {
            using var scope = factory.CreateScope();
            request.SyncLevel = scope.ServiceProvider.GetRequiredService<IDBRepository>().SyncLevel_GetLongFor("Vehicle");
            return true;
        }

        protected override bool Response_Process(VehicleSyncResponse response)
        {
            using var scope = factory.CreateScope();
            scope.ServiceProvider.GetRequiredService<IDBRepository>().SyncLevel_Update("Vehicle", response.Items.Max(x => x.SyncLevel).ToString());
            return true;
        }
    }

    [Fact]
    public async Task SyncBase_PagesFromTheStoredLevelUntilNoMoreData()
    {
        using var app = new App().Start();
        var asked = new List<ulong>();
        // The server holds levels 1..5 and answers two at a time.
        var pager = new VehiclePager(app.Get<IServiceScopeFactory>(), request =>
        {
            asked.Add(request.SyncLevel);
            var items = Enumerable.Range(1, 5).Select(x => (ulong)x).Where(x => x > request.SyncLevel).ToList();
            var response = new VehicleSyncResponse { MoreData = items.Count > 2, Items = items.Take(2).Select(x => new VehicleDetails { SyncLevel = x }).ToList() };
            return Task.FromResult(new HttpCallMobileResult<VehicleSyncResponse>(response));
        });
        await pager.SyncAsync();
        using var repo = app.Get<IDBRepository>();
        for (var i = 0; i < 50 && repo.SyncLevel_GetLongFor("Vehicle") != 5; i++)
            await Task.Delay(100);
        Assert.Equal(new ulong[] { 0, 2, 4 }, asked);
        Assert.Equal(5UL, repo.SyncLevel_GetLongFor("Vehicle"));
    }

    [Fact]
    public void LocalResources_DeviceCultureDefaultsThenStoredOverrides_ReloadedOnChange()
    {
        var over = new LocalisedStringDO { Key = "Error_Title", Lang = "en_us", Value = "Oops" };
        using var app = new App().Start(repo => repo.Save(over));
        var texts = app.Get<ILocalisationRepository>();
        Assert.Equal(("Oops", "Ok"), (texts.Error_Title, texts.Ok));

        // A message in the device's locale, with a time on the reference day and an amount.
        var message = new LocalisedMessageModel
        {
            Messages = { ["en_au"] = "-", ["en_us"] = "Ends {0}, {1}" },
            Parameters = { new() { Type = MessageParameterTypeEnum.DateTimeType, Value = "2024-05-01T14:30:00" }, new() { Type = MessageParameterTypeEnum.CurrencyType, Value = "2.5" } }
        };
        Assert.Equal("Ends 02:30 PM, $ 2.50", message.Build(Noon.Date, texts, app.Get<ILocalResourceManager>()));

        using (var repo = app.Get<IDBRepository>()) repo.LocalisedString_Delete(over);
        app.Get<ITopicPublisher>().Publish(new LocalisationChangedTopic());
        Assert.Equal("Error", texts.Error_Title);

        // A culture with no text of its own falls back to en_au; a German device gets the German text.
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        app.Get<ITopicPublisher>().Publish(new LocalisationChangedTopic());
        Assert.Equal("SAVE", texts.ValueGet("User_DetailsEdit_Next_Button"));
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        app.Get<ITopicPublisher>().Publish(new LocalisationChangedTopic());
        Assert.Equal("RETTEN", texts.ValueGet("User_DetailsEdit_Next_Button"));
    }

    [Fact]
    public void BusinessConfig_SiteAndUserDetectionSettingsFromStoredRows()
    {
        var user = new UserConfigDO { Proximity_Alpha = 0.7 };
        using var app = new App().Start(repo =>
        {
            repo.Save(new SiteDO { Code = 77, Name = "Depot" });
            repo.Save(new ZoneConfigDO { SiteCode = 77, DeviceId = 3, Alpha = 0.5 });
            repo.Save(new ProximityConfigDO { SiteCode = 77, DeviceId = 4, Entry = 900 });
            repo.Save(user);
        });
        app.Bag["User_DorriBexId"] = 42L;
        var provider = app.Get<IBusinessConfigDataProvider>();
        var site = provider.SiteConfig_Get(77);
        Assert.Equal(("Depot", 0.5, 900.0), (site.Name, site.Zones[3].Alpha, site.Proximities[4].Entry));
        Assert.Empty(provider.SiteConfig_Get(78).Zones);

        // Stored values win field by field; a stored active duration of 0 takes the defaults whole.
        var config = provider.UserConfig_Get();
        Assert.Equal((42L, 0.7, 0.05), (config.DorriBexId, config.ProximityConfig.Alpha, config.ProximityConfig.Beta));
        user.Proximity_ActiveDuration = 0;
        using (var repo = app.Get<IDBRepository>()) repo.Save(user);
        Assert.Equal((0.95, 10000.0), (provider.UserConfig_Get().ProximityConfig.Alpha, provider.UserConfig_Get().ProximityConfig.ActiveDuration));
    }

    [Fact]
    public void ResultProcessor_ShowsOneAlertPerFailedResult()
    {
        using var app = new App().Start();
        var processor = app.Get<IResultProcessorService>();
        var texts = app.Get<ILocalisationRepository>();
        Assert.False(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(HttpCallMobileResultEnum.HttpError)));
        Assert.False(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(HttpCallMobileResultEnum.ServerError)));
        Assert.False(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(HttpCallMobileResultEnum.Success)));
        Assert.True(processor.ProcessApiServiceResponseResult(new HttpCallMobileResult<VehicleSyncResponse>(new VehicleSyncResponse())));
        Assert.Equal(new[] { texts.Error_Network, texts.Error_Http_ServerError, texts.Error_Response_Null }.Select(m => $"CreateOk({texts.Error_Title},{m})"),
            app.Calls.Where(c => c.StartsWith("CreateOk")));
        Assert.Equal(3, app.Calls.Count(c => c == "Show()"));
    }

    [Fact]
    public void AppPermissions_LocationIsSatisfactoryOnlyOnceDecidedAndGranted()
    {
        using var app = new App().Start();
        var decided = new List<BusinessPermissionEnum> { BusinessPermissionEnum.LocationMap, BusinessPermissionEnum.LocationManual };
        app.Bag["IsNotDetermined"] = (BusinessPermissionEnum p) => !decided.Contains(p);
        app.Bag["IsGranted"] = (BusinessPermissionEnum p) => p == BusinessPermissionEnum.LocationMap;
        var permissions = app.Get<IAppPermissions>();
        Assert.Equal((true, false), (permissions.IsLocation_Satisfactory_ForMap, permissions.IsLocation_Satisfactory_ForManual));
        decided.Clear();
        Assert.False(permissions.IsLocation_Satisfactory_ForMap);
    }

    [Fact]
    public void NiceDate_NearbyDaysInWordsOthersInTheSessionDateFormat()
    {
        // The relative words and some short names come from the localisation sync (stored rows).
        var synced = new Dictionary<string, string> { ["Today"] = "Today", ["Tomorrow"] = "Tomorrow", ["Yesterday"] = "Yesterday",
            ["Next"] = "This {0}", ["Last"] = "Last {0}", ["Thu_Short"] = "Thu", ["Apr_Short"] = "Apr", ["May_Short"] = "May" };
        using var app = new App().Start(repo =>
        {
            foreach (var (key, value) in synced) repo.Save(new LocalisedStringDO { Key = key, Lang = "en_us", Value = value });
        });
        var texts = app.Get<ILocalisationRepository>();
        var wednesday = Noon.Date; // 1 May 2024
        string Nice(int days) => wednesday.PlusDays(days).NiceDate(wednesday, texts.Session_Date_Format, texts);
        Assert.Equal(new[] { "Yesterday", "Today", "Tomorrow", "This Mon", "Last Thu" }, new[] { Nice(-1), Nice(0), Nice(1), Nice(5), Nice(-6) });
        Assert.Equal("Wed 8th May 2024", Nice(7));
        Assert.Equal(new[] { "Thu 11th Apr 2024", "Tue 21st May 2024", "Wed 22nd May 2024", "Thu 23rd May 2024" },
            new[] { Nice(-20), Nice(20), Nice(21), Nice(22) });
    }
}
