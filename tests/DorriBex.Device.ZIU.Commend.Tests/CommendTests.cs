// 002 ZIU Commend's jobs through its own classes, wired by Program.ConfigureServices as the service is,
// with a test double for the Commend SQL Server unit of work (that server can't run here).
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces;
using DorriBex.Device.ZIU.Commend.Commend.DAL;
using DorriBex.Device.ZIU.Commend.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Cron;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Device.ZIU.Commend.Services;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using Xunit;

namespace DorriBex.Device.ZIU.Commend.Tests;

public class CommendTests : IDisposable
{
    readonly string _dir = Directory.CreateTempSubdirectory("ziu.commend.").FullName;
    static readonly Guid Site = Guid.NewGuid();

    class CommendDouble : IUnitOfWork
    {
        public static List<ConversationDO> Conversations = new();
        public static List<ConversationBuildupDO> Buildups = new();
        public Task<bool> ConnectionTest() => Task.FromResult(true);
        public Task<List<ConversationBuildupDO>> ConversationBuildups_Get(LocalDateTime f, LocalDateTime t) => Task.FromResult(Buildups);
        public Task<List<ConversationDO>> Conversations_Get(LocalDateTime f, LocalDateTime t) => Task.FromResult(Conversations);
        public void Dispose() { }
    }

    ServiceProvider Start(string cloudHost = "http://127.0.0.1:9", int interfaceCode = 7)
    {
        var services = new ServiceCollection();
        Program.ConfigureServices([$"--DBFile={_dir}/ziu.db", $"--LogPath={_dir}/logs", $"--InterfaceCode={interfaceCode}",
            $"--CloudHost={cloudHost}", "--DisableLogUpload=true"], services);
        services.AddTransient<IUnitOfWork, CommendDouble>();
        var provider = services.BuildServiceProvider();
        Program.Configure(provider);
        Program.CreateOrUpdateDatabase(provider, provider.GetRequiredService<IAppSettings>());
        return provider;
    }

    // The settings sync as the cloud sends it: crons, and the site mapping (calls 1234 0001..0099, Brisbane time).
    static void SyncSettings(IServiceProvider sp) =>
        sp.GetRequiredService<ISettingsProcessService>().Process([
            new SettingSyncDetail(ZiuSettingEnum.CommendImportCron, "*/5 * * * *", 1),
            new SettingSyncDetail(ZiuSettingEnum.MonitoringSystemCron, "*/10 * * * *", 2),
            new SettingSyncDetail(ZiuSettingEnum.SiteMappings,
                $"{{\"Items\":[{{\"SiteGuid\":\"{Site}\",\"CallPrefix\":\"1234\",\"CallFrom\":\"0\",\"CallTo\":\"100\",\"TimeZone\":\"Australia/Brisbane\"}}]}}", 3)]);

    [Fact]
    public void Database_IsCreated_KeptOnRestart_RecreatedWhenCloudHostChanges_AndInterfaceCodeZeroIsRefused()
    {
        using (var sp = Start())
            sp.GetRequiredService<IDBRepository>().Setting_Set("probe", "1");
        using (var sp = Start())
            Assert.Equal("1", sp.GetRequiredService<IDBRepository>().Setting_Get("probe", null));
        using (var sp = Start("http://127.0.0.1:10"))
        {
            var db = sp.GetRequiredService<IDBRepository>();
            Assert.Null(db.Setting_Get("probe", null));
            Assert.Equal("http://127.0.0.1:10", db.Setting_Get("_URL_", null));
        }
        using (var sp = Start(interfaceCode: 0))
            Assert.False(Program.Initialise(sp));
    }

    [Fact]
    public async Task StatisticImport_GroupsPerSiteHourAndNoc_AndSkipsHashesAlreadySeen()
    {
        using var sp = Start();
        SyncSettings(sp);
        var at = new LocalDateTime(2026, 1, 5, 1, 10); // Commend server time (UTC): 11:10 in Brisbane
        CommendDouble.Conversations = [
            new() { Oid = 1, Call = "12340050", Begin = at, DurationSeconds = 30 },
            new() { Oid = 2, Call = "12340050", Begin = at.PlusMinutes(30), DurationSeconds = 20 },
            new() { Oid = 3, Call = "12340051", Begin = at.PlusMinutes(5), DurationSeconds = 10, OperatorLogon = 9 },
            new() { Oid = 4, Call = "12340050", Begin = at.PlusHours(1), DurationSeconds = 15 },
            new() { Oid = 5, Call = "12340100", Begin = at, DurationSeconds = 99 }, // outside the mapped range
            new() { Oid = 6, Call = "1234005", Begin = at, DurationSeconds = 99 }];  // not an 8 digit call
        CommendDouble.Buildups = [new() { Conversation = 1, Duration = 7 }, new() { Conversation = 2, Duration = 3 }];
        var processor = sp.GetRequiredService<ICommendIntercomStatisticProcessor>();

        var first = await processor.ProcessHistory(at.PlusHours(-1), at.PlusHours(2));
        var second = await processor.ProcessHistory(at.PlusHours(-1), at.PlusHours(2));

        Assert.Equal((3, 0), (first.AddCount, first.DuplicateCount));
        Assert.Equal((0, 3), (second.AddCount, second.DuplicateCount));
        var stats = sp.GetRequiredService<ICommendIntercomStatisticObjectCache>().Get(10)
            .Select(s => (s.SiteGuid, s.Hour, s.IsNoc, s.CallCount, s.DurationSeconds, s.WaitTimeSeconds)).OrderBy(s => s.Hour).ThenBy(s => s.IsNoc);
        Assert.Equal([(Site, 11, false, 2L, 50L, 10L), (Site, 11, true, 1L, 10L, 0L), (Site, 12, false, 1L, 15L, 0L)], stats);
    }

    [Fact]
    public void SettingsSync_RegistersTheImportAndMonitoringCrons_AndABlankScheduleRemovesIt()
    {
        using var sp = Start();
        sp.GetRequiredService<ICommendIntercomStatisticProcessor>().Initialise();
        sp.GetRequiredService<IMonitoringService>().Initialise();
        SyncSettings(sp);
        sp.GetRequiredService<IMainService>().LoadConfig();

        var crons = sp.GetRequiredService<IDBCronRepository>();
        Assert.Equal("*/5 * * * *", crons.CronJob_Get("CommendIntercomStatisticCron").Schedule);
        Assert.Equal("*/10 * * * *", crons.CronJob_Get("SystemMonitorCron").Schedule);
        Assert.Single(sp.GetRequiredService<IDBRepository>().SiteMapping_Get_All());

        sp.GetRequiredService<ISettingsProcessService>().Process([new SettingSyncDetail(ZiuSettingEnum.CommendImportCron, "", 4)]);
        sp.GetRequiredService<IMainService>().LoadConfig();
        Assert.Null(crons.CronJob_Get("CommendIntercomStatisticCron"));
    }

    [Fact]
    public void MaintenanceCron_ExpiresHashesOlderThanTwiceTheImportHistory()
    {
        using var sp = Start();
        var cache = sp.GetRequiredService<ICommendIntercomStatisticObjectCache>();
        var now = SystemClock.Instance.GetCurrentInstant();
        cache.Add(new HashObjectBase { Hash = "old", Instant = now - Duration.FromDays(3) });
        cache.Add(new HashObjectBase { Hash = "new", Instant = now - Duration.FromDays(1) });
        sp.GetRequiredService<ICommendIntercomStatisticHashSyncService>().Initialise();

        sp.GetRequiredService<ITopicPublisher>().Publish(new MaintenanceCron());

        Assert.False(cache.Exists("old"));
        Assert.True(cache.Exists("new"));
    }

    [Fact]
    public void MonitorNow_StoresTemperatureAndSystemReadings()
    {
        using var sp = Start();
        sp.GetRequiredService<IMonitoringService>().MonitorNow();

        var db = sp.GetRequiredService<IDBRepository>();
        Assert.NotNull(db.ZIUMonitoringTemp_Get());
        Assert.NotNull(db.ZIUMonitoringSys_Get());
    }

    [Fact]
    public async Task PipeCommand_IsAnsweredByTheRunningService()
    {
        using var sp = Start();
        var server = sp.GetRequiredService<INamedPipeService>();
        await server.Initialise();
        try
        {
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(15));
            var lines = await new NamedPipeService().InvokeAsync(false, s => s.Dump_Cron(""), cts.Token, cts.Token);
            Assert.StartsWith("Current UTC = ", lines[0]);
        }
        finally { server.Stop(); }
    }

    public void Dispose() => Directory.Delete(_dir, true);
}
