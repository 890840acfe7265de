// 002 ZIU Commend's jobs through its own classes, wired by Program.ConfigureServices as the service is,
// with a test double for the Commend SQL Server unit of work (that server can't run here), and the cloud
// played at the HTTP boundary and at the IoT hub by tests/Shared's Cloud and Hub, both on 127.0.0.1.
using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.ZIULib.BusObjects;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Device.ZIU.Commend.Configuration;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces;
using DorriBex.Device.ZIU.Commend.Commend.DAL;
using DorriBex.Device.ZIU.Commend.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Cron;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Device.ZIU.Commend.Models;
using DorriBex.Device.ZIU.Commend.Services;
using DorriBex.Device.ZIU.Commend.Topics;
using Microsoft.Extensions.DependencyInjection;
using MQTTnet.Protocol;
using NodaTime;
using DorriBex.Tests.Shared;
using Xunit;

namespace DorriBex.Device.ZIU.Commend.Tests;

/// <summary>
/// Each test builds one or more providers with Start over its own temporary folder, so databases
/// and logs never cross tests; the cloud and hub tests also start their own servers on 127.0.0.1.
/// </summary>
public class CommendTests : IDisposable
{
    /// <summary>
    /// xUnit creates the class once per test, so every test gets a new folder, which Dispose
    /// removes.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory("ziu.commend.").FullName;
    /// <summary>
    /// Static, so every test in a run maps the same site, and both the mapping JSON and the
    /// assertions can refer to it.
    /// </summary>
    static readonly Guid Site = Guid.NewGuid();

    static readonly LocalDateTime At = new(2026, 1, 5, 1, 10); // Commend server time (UTC): 11:10 in Brisbane

    /// <summary>
    /// Answers every query with the same static lists whatever the date range, so two imports in
    /// one test see identical rows and the second finds all their hashes already stored.
    /// </summary>
    class CommendDouble : IUnitOfWork
    {
        /// <summary>
        /// Oid 3 ends on the upper bound of 100 and is still counted, so the range is inclusive; it
        /// is also the only row with an OperatorLogon, matching the single NOC statistic expected.
        /// </summary>
        public static List<ConversationDO> Conversations = [
            new() { Oid = 1, Call = "12340050", Begin = At, DurationSeconds = 30 },
            new() { Oid = 2, Call = "12340050", Begin = At.PlusMinutes(30), DurationSeconds = 20 },
            new() { Oid = 3, Call = "12340100", Begin = At.PlusMinutes(5), DurationSeconds = 10, OperatorLogon = 9 },
            new() { Oid = 4, Call = "12340050", Begin = At.PlusHours(1), DurationSeconds = 15 },
            new() { Oid = 5, Call = "12340101", Begin = At, DurationSeconds = 99 }, // outside the mapped range
            new() { Oid = 6, Call = "1234005", Begin = At, DurationSeconds = 99 }];  // not an 8 digit call
        /// <summary>
        /// Buildups are matched to conversations by Oid, and their durations become the wait time:
        /// 7 + 3 = 10 for the two 11:00 calls.
        /// </summary>
        public static List<ConversationBuildupDO> Buildups = [new() { Conversation = 1, Duration = 7 }, new() { Conversation = 2, Duration = 3 }];
        public Task<bool> ConnectionTest() => Task.FromResult(true);
        public Task<List<ConversationBuildupDO>> ConversationBuildups_Get(LocalDateTime f, LocalDateTime t) => Task.FromResult(Buildups);
        public Task<List<ConversationDO>> Conversations_Get(LocalDateTime f, LocalDateTime t) => Task.FromResult(Conversations);
        public void Dispose() { }
    }

    /// <summary>
    /// The first test changes the cloud host and the interface code one at a time, to see the
    /// database recreated or the start refused.
    /// </summary>
    ServiceProvider Start(string cloudHost = "http://127.0.0.1:9", int interfaceCode = 7)
    {
        var services = new ServiceCollection();
        Program.ConfigureServices([$"--DBFile={_dir}/ziu.db", $"--LogPath={_dir}/logs", $"--InterfaceCode={interfaceCode}",
            $"--CloudHost={cloudHost}", "--DisableLogUpload=true"], services);
        // Added after Program.ConfigureServices, so as the last IUnitOfWork registration it is the
        // one resolved.
        services.AddTransient<IUnitOfWork, CommendDouble>();
        var provider = services.BuildServiceProvider();
        Program.Configure(provider);
        // Creates the database on first start; per the first test, it keeps an existing one unless
        // the stored cloud URL differs.
        Program.CreateOrUpdateDatabase(provider, provider.GetRequiredService<IAppSettings>());
        return provider;
    }

    /// <summary>
    /// Polls every 50 ms for up to 20 s; a timeout fails the assertion inside the task, which
    /// faults the task and so fails the test awaiting it.
    /// </summary>
    static Task Until(Func<bool> done) => Task.Run(async () =>
    {
        for (var end = DateTime.UtcNow.AddSeconds(20); !done(); await Task.Delay(50))
            Assert.True(DateTime.UtcNow < end, "timed out");
    });

    // Three hourly statistics through the Commend seam (2 calls 11:00, 1 NOC call 11:00, 1 call 12:00, Brisbane).
    static Task<ImportResultModel> Import(IServiceProvider sp) =>
        sp.GetRequiredService<ICommendIntercomStatisticProcessor>().ProcessHistory(At.PlusHours(-1), At.PlusHours(2));

    // The settings sync as the cloud sends it: crons, and the site mapping (calls 1234 0000..0100, Brisbane time).
    static void SyncSettings(IServiceProvider sp) =>
        sp.GetRequiredService<ISettingsProcessService>().Process([
            new SettingSyncDetail(ZiuSettingEnum.CommendImportCron, "*/5 * * * *", 1),
            new SettingSyncDetail(ZiuSettingEnum.MonitoringSystemCron, "*/10 * * * *", 2),
            new SettingSyncDetail(ZiuSettingEnum.SiteMappings,
                $"{{\"Items\":[{{\"SiteGuid\":\"{Site}\",\"CallPrefix\":\"1234\",\"CallFrom\":\"0\",\"CallTo\":\"100\",\"TimeZone\":\"Australia/Brisbane\"}}]}}", 3)]);

    [Fact]
    public void Database_IsCreated_KeptOnRestart_RecreatedWhenCloudHostChanges_AndInterfaceCodeZeroIsRefused()
    {
        // Three providers run in turn over the same folder, each disposed before the next starts.
        using (var sp = Start())
            sp.GetRequiredService<IDBRepository>().Setting_Set("probe", "1");
        using (var sp = Start())
            Assert.Equal("1", sp.GetRequiredService<IDBRepository>().Setting_Get("probe", null));
        using (var sp = Start("http://127.0.0.1:10"))
        {
            var db = sp.GetRequiredService<IDBRepository>();
            // A new cloud host discards the stored settings and records the new URL under "_URL_".
            Assert.Null(db.Setting_Get("probe", null));
            Assert.Equal("http://127.0.0.1:10", db.Setting_Get("_URL_", null));
        }
        // Interface code 0 still builds a provider; only Program.Initialise refuses to run.
        using (var sp = Start(interfaceCode: 0))
            Assert.False(Program.Initialise(sp));
    }

    [Fact]
    public async Task StatisticImport_GroupsPerSiteHourAndNoc_AndSkipsHashesAlreadySeen()
    {
        using var sp = Start();
        SyncSettings(sp);
        // SyncSettings runs first because the site mapping decides which calls count; the second
        // import reads the same rows again.
        var first = await Import(sp);
        var second = await Import(sp);

        Assert.Equal((3, 0), (first.AddCount, first.DuplicateCount));
        Assert.Equal((0, 3), (second.AddCount, second.DuplicateCount));
        var stats = sp.GetRequiredService<ICommendIntercomStatisticObjectCache>().Get(10)
            .Select(s => (s.SiteGuid, s.Hour, s.IsNoc, s.CallCount, s.DurationSeconds, s.WaitTimeSeconds)).OrderBy(s => s.Hour).ThenBy(s => s.IsNoc);
        // Brisbane is UTC+10, so Oid 1 (01:10 UTC) and Oid 2 (01:40) fall in hour 11 with 30 + 20
        // = 50 s, Oid 3 (01:15) is the NOC entry with 10 s, and Oid 4 (02:10) falls in hour 12
        // with 15 s.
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
        // A mapping list with a range that is no number is refused before the stored mappings are replaced.
        Assert.Throws<FormatException>(() => sp.GetRequiredService<ISettingsProcessService>().Process([new SettingSyncDetail(ZiuSettingEnum.SiteMappings,
            $"{{\"Items\":[{{\"SiteGuid\":\"{Site}\",\"CallPrefix\":\"1235\",\"CallFrom\":\"\",\"CallTo\":\"9\",\"TimeZone\":\"UTC\"}}]}}", 4)]));
        Assert.Equal("1234", Assert.Single(sp.GetRequiredService<IDBRepository>().SiteMapping_Get_All()).CallPrefix);

        // An empty schedule, once LoadConfig applies it, deletes the job instead of storing a
        // blank one.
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
        // These are three days and one day old; the cutoff derived from the default import history
        // must fall between them.
        cache.Add(new HashObjectBase { Hash = "old", Instant = now - Duration.FromDays(3) });
        cache.Add(new HashObjectBase { Hash = "new", Instant = now - Duration.FromDays(1) });
        sp.GetRequiredService<ICommendIntercomStatisticHashSyncService>().Initialise();

        // The results are asserted right after Publish with no Until, so the cron handling has
        // finished by the time Publish returns.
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
        // Starts the pipe server; Stop in the finally releases it even when the call fails or
        // times out.
        await server.Initialise();
        try
        {
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(15));
            // Both tokens come from the 15 s source, so neither connecting nor the call can hang
            // the test.
            var lines = await new NamedPipeService().InvokeAsync(false, s => s.Dump_Cron(""), cts.Token, cts.Token);
            Assert.StartsWith("Current UTC = ", lines[0]);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public async Task SettingsSync_FromTheCloud_LandsInTheLocalDatabase()
    {
        using var cloud = new Cloud();
        using var sp = Start(cloud.Host);
        cloud.Provision(sp);
        // Answer supplies the reply to each request the device makes to the Cloud server.
        cloud.Answer = _ => new SettingSyncV1ResponseMessage { Provisioned = true, Settings = [
            new(ZiuSettingEnum.CommendConnectionString, "Server=commend", 1), new(ZiuSettingEnum.CommendServerTimeZone, "Australia/Perth", 2),
            new(ZiuSettingEnum.CommendImportHistoryMinutes, "90", 3),
            new(ZiuSettingEnum.SiteMappings, $"{{\"Items\":[{{\"SiteGuid\":\"{Site}\",\"CallPrefix\":\"1234\",\"CallFrom\":\"0\",\"CallTo\":\"100\",\"TimeZone\":\"Australia/Perth\"}}]}}", 4)] };
        sp.GetRequiredService<ISyncService>().Initialise();

        sp.GetRequiredService<ITopicPublisher>().Publish(new SettingSyncRequestedTopic());

        var db = sp.GetRequiredService<IDBRepository>();
        // 4 is the highest sync level in the answer, so reaching it means every setting was
        // stored.
        await Until(() => db.SyncLevel_GetFor("Setting")?.LevelLong == 4);
        var settings = sp.GetRequiredService<ISettingsRepository>();
        // The import history arrives as the string "90" and is read back as the number 90.
        Assert.Equal(("Server=commend", "Australia/Perth", 90), (settings.CommendConnectionString, settings.CommendServerTimeZone, settings.CommendImportHistoryMinutes));
        Assert.Equal((Site, "Australia/Perth"), db.SiteMapping_Get_All().Select(m => (m.SiteGuid, m.TimeZone)).Single());
    }

    [Fact]
    public async Task DataPush_SendsTheStatisticsInBatchesOfSyncMaxObjectCount_AndEmptiesTheCache()
    {
        using var cloud = new Cloud();
        using var sp = Start(cloud.Host);
        cloud.Provision(sp);
        cloud.Answer = _ => new DataPushV1ResponseMessage { Result = DeviceResponseResultEnum.Success, Provisioned = true };
        ((AppSettings)sp.GetRequiredService<IAppSettings>()).SyncMaxObjectCount = 2;
        SyncSettings(sp);
        await Import(sp);
        // SyncMaxObjectCount is 2 and the import made 3 statistics, so the push goes out as 2 then
        // 1, and the Success answers let the cache empty.
        sp.GetRequiredService<ICloudService>().Initialise();

        sp.GetRequiredService<ITopicPublisher>().Publish(new CloudSyncDataTopic());

        var cache = sp.GetRequiredService<ICommendIntercomStatisticObjectCache>();
        await Until(() => cache.Count() == 0);
        Assert.Equal([2, 1], cloud.Received.Select(x => new CustomSerialization().DeserializeObject<DataPushV1RequestMessage>(x.Body).IntercomStatistics.Count));
    }

    [Fact]
    public async Task ImportAfterStart_AwaitsTheHashSync_AndSkipsTheStatisticsTheCloudAlreadyHolds()
    {
        using var cloud = new Cloud();
        List<string> hashes;
        // The first run imports the three statistics only to learn their hashes, which the cloud
        // then returns with sync levels 1 to 3.
        using (var before = Start(cloud.Host))
        {
            SyncSettings(before);
            await Import(before);
            hashes = before.GetRequiredService<ICommendIntercomStatisticObjectCache>().Get(10).Select(s => s.Hash).ToList();
        }
        using var sp = Start(cloud.Host); // restarted: its hash cache is empty
        cloud.Provision(sp);
        cloud.Answer = _ => new PaymentHashSyncV1ResponseMessage { Provisioned = true,
            Items = hashes.Select((h, i) => new ObjectHashSyncDetail { Hash = h, Instant = SystemClock.Instance.GetCurrentInstant(), SyncLevel = (ulong)i + 1 }).ToList() };
        // The import waits until the hash sync completes, so the triggered run finds all three
        // hashes already held and adds nothing.
        sp.GetRequiredService<ICommendIntercomStatisticProcessor>().Initialise(); // a new database awaits the hash sync

        sp.GetRequiredService<ITopicPublisher>().Publish(new ProcessNowTopic("IntercomStatistics"));

        var db = sp.GetRequiredService<IDBRepository>();
        // The import reports its counts as a ZIU event, which is the sign that it has finished.
        await Until(() => db.ZIUEvents_Get().Count > 0);
        Assert.Contains("Added 0, duplicate 3", Assert.Single(db.ZIUEvents_Get()).Data);
        Assert.Equal(0, sp.GetRequiredService<ICommendIntercomStatisticObjectCache>().Count());
    }

    [Fact]
    public async Task ProcessNow_FromTheHub_IsDispatchedToCloudService_AndRunsTheImport()
    {
        using var hub = new Hub();
        using var cloud = new Cloud();
        using var sp = Start(cloud.Host);
        SyncSettings(sp);
        // Cleared so the hub-triggered import runs without waiting for a hash sync; Answer is left
        // unset in this test.
        sp.GetRequiredService<ISettingsRepository>().CommendIntercomStatisticAwaitingHashSync = false;
        cloud.Provision(sp, hub.ConnectionString("ziu"));
        // Initialise starts the service's background parts, including the hub connection and the
        // pipe server, which the finally stops again.
        Assert.True(Program.Initialise(sp));
        try
        {
            await hub.Subscribed.Task.WaitAsync(TimeSpan.FromSeconds(30)); // the hub connection is first checked 10 s after start
            await hub.Send("ziu", "ZIU.ProcNowBO", new CustomSerialization().SerializeObject(new ProcessNowBusObject("IntercomStatistics")));

            var cache = sp.GetRequiredService<ICommendIntercomStatisticObjectCache>();
            // Both conditions must hold: the import put three statistics in the cache, and the hub
            // received an acknowledgement for the message.
            await Until(() => cache.Count() == 3 && !hub.Acks.IsEmpty); // the cloud refuses the push (404), so they stay
            Assert.Equal([MqttPubAckReasonCode.Success], hub.Acks);
        }
        finally
        {
            sp.GetRequiredService<IIotProvider>().Stop();
            sp.GetRequiredService<INamedPipeService>().Stop();
        }
    }

    /// <summary>
    /// Runs after each test's providers have been disposed by their using blocks, and deletes the
    /// folder with the database and logs.
    /// </summary>
    public void Dispose() => Directory.Delete(_dir, true);
}
