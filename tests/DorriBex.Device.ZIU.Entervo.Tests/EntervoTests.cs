/*
 * Runs the Entervo ZIU program's real service setup in-process against a throwaway SQLite file and
 * checks each import and cloud path end to end. Start builds the container from Program's own
 * configuration, then swaps in a FakeEntervo so every processor reads rows from in-memory lists.
 * Tests that need the cloud pass the Cloud helper's host and provision the unit through it. Import
 * tests call ProcessHistory directly and read the object caches. Message tests push hub messages
 * through Receive and poll with Until, because their results appear only after the call that
 * triggers them has returned.
 */
using System.Reflection;
using System.Text;
using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Enumerations;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.IotLib.Constants;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Device.EntervoLib.DAL;
using DorriBex.Device.EntervoLib.DAL.DO;
using DorriBex.Device.EntervoLib.Enums;
using DorriBex.Device.ZIU.Entervo.Cron;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Model;
using PaymentTypeEnum = DorriBex.Common.ZIULib.Enumerations.PaymentTypeEnum;
using Microsoft.Azure.Devices.Client;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Tests.Shared;
using Xunit;

namespace DorriBex.Device.ZIU.Entervo.Tests;

// 004 as its Program joins it, on a SQLite file in a temp folder, with the Entervo (Oracle)
// database behind 001's IUnitOfWork replaced by the lists of FakeEntervo, and the cloud by Cloud.
public class EntervoTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own folder, so the SQLite file and logs start empty, but two
    /// Start calls within one test share them; the restart tests rely on that.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Recursive delete removes the database file and the logs folder together.
    /// </summary>
    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// Any extra args are appended after the defaults, and the tests expect a later argument to
    /// override an earlier one with the same name, as with --SiteCode=0 or --CloudHost.
    /// </summary>
    ServiceProvider Start(FakeEntervo entervo, params string[] args)
    {
        var services = new ServiceCollection();
        Program.ConfigureServices([$"--DBFile={_dir}/ziu.db", $"--LogPath={_dir}/logs", "--SiteCode=5", "--InterfaceCode=7", "--CloudHost=http://127.0.0.1:9", "--DisableLogUpload=true", .. args], services);
        // Registered after ConfigureServices, so resolving IUnitOfWork returns this fake rather
        // than the database-backed one, and every scope gets the same instance.
        services.AddTransient<IUnitOfWork>(_ => entervo);
        var sp = services.BuildServiceProvider();
        // Program's static ServiceProvider is set before Configure and CreateOrUpdateDatabase, so
        // code that resolves services through it sees this container.
        Program.ServiceProvider = sp;
        Program.Configure(sp);
        Program.CreateOrUpdateDatabase(sp, sp.GetRequiredService<IAppSettings>());
        return sp;
    }

    [Fact]
    public async Task EventImport_AddsEvents_SkipsTextless_CountsBadDatums_AndDropsHashDuplicates()
    {
        // Every event shares device 3, facility 2 and code 9, so the only differences between rows
        // are the datum and the text.
        EventDO Ev(string datum, string text) => new() { Datum = datum, DeviceCode = 3, FacilityCode = 2, CellCode = 1, Text = text, EventCode = 9 };
        var entervo = new FakeEntervo();
        // Rows one and two are identical, so they hash alike; row three has empty text; row four's
        // datum cannot be read as a time.
        entervo.Events.AddRange([Ev("012024030514300000000000", "Door open"), Ev("012024030514300000000000", "Door open"), Ev("012024030514310000000000", ""), Ev("01XXXXXXXXXXXXXX00000000", "Bad")]);
        using var sp = Start(entervo);

        var result = await sp.CreateScope().ServiceProvider.GetRequiredService<IEntervoEventProcessor>().ProcessHistory(default, default);

        // The expected counts are one duplicate for the repeated row, one skip for the textless
        // row and one error for the bad datum.
        Assert.Equal((2L, 1L, 1L, 1L), (result.AddCount, result.DuplicateCount, result.SkipCount.Value, result.ErrorCount));
        // Only one event reaches the cache, because the identical second row is dropped by its
        // hash.
        var cached = Assert.Single(sp.GetRequiredService<IEntervoEventObjectCache>().Get(10));
        // The first datum yields the 14:30 local time on 5 March 2024, and the numeric device,
        // facility and event codes are stored as strings.
        Assert.Equal((new LocalDateTime(2024, 3, 5, 14, 30), "3", "2", "9"), (cached.LocalDateTime, cached.Device, cached.Facility, cached.Code));
    }

    [Fact]
    public async Task MovementImport_MapsTransactionTypes_AndDropsHashDuplicates()
    {
        // Only the EPan and the transaction type vary between rows, so those two fields decide the
        // hash and the movement type.
        TransactionDO Tx(string ePan, string type) => new() { EPan = ePan, DeviceCode = "4", FacilityCode = "2", CellCode = "1", ActionTime = new DateTime(2024, 3, 5, 14, 30, 0), TransactionType = type };
        // The transaction type is carried as the enum's number written as a string.
        string T(EntervoTransactionTypeEnum type) => ((int)type).ToString();
        var entervo = new FakeEntervo();
        // The two "A" entries are identical, so the second one is the single expected duplicate.
        entervo.Entries.AddRange([Tx("A", T(EntervoTransactionTypeEnum.Session)), Tx("A", T(EntervoTransactionTypeEnum.Session)), Tx("B", T(EntervoTransactionTypeEnum.Subscription))]);
        // The last exit has the type "x", which is not a number, and the assertion expects it to
        // be imported as type None rather than being rejected.
        entervo.Exits.AddRange([Tx("C", T(EntervoTransactionTypeEnum.EventSession)), Tx("D", T(EntervoTransactionTypeEnum.Staff)), Tx("E", T(EntervoTransactionTypeEnum.Exit_Reserved)), Tx("F", "x")]);
        using var sp = Start(entervo);

        var result = await sp.CreateScope().ServiceProvider.GetRequiredService<IEntervoMovementProcessor>().ProcessHistory(default, default);

        // Seven rows minus the repeated "A" entry give six adds.
        Assert.Equal((6L, 1L), (result.AddCount, result.DuplicateCount));
        // Entries come before exits in cache order. Session maps to Customer, Subscription stays
        // Subscription, EventSession maps to Event, Staff stays Staff, and both Exit_Reserved and
        // the unreadable "x" map to None.
        Assert.Equal([MovementTypeEnum.Customer, MovementTypeEnum.Subscription, MovementTypeEnum.Event, MovementTypeEnum.Staff, MovementTypeEnum.None, MovementTypeEnum.None],
            sp.GetRequiredService<IEntervoMovementObjectCache>().Get(10).Select(x => (MovementTypeEnum)x.Type));
    }

    [Fact]
    public async Task PaymentImport_JoinsLinesIntoPayments_AndDropsHashDuplicates()
    {
        // IdDevice, Block and ActionTime are the same on every line, so IdLocal alone decides
        // which payment a line joins.
        PaymentDO Line(long idLocal, long sequence, long artClass, long art, long amount) => new() { IdLocal = idLocal, IdDevice = 6, Block = 3, Sequence = sequence, ActionTime = new LocalDateTime(2024, 3, 5, 14, 30), Facility = 2, Device = 6, EPan = "P" + idLocal, ArtClassRef = artClass, ArtRef = art, Amount = amount };
        var entervo = new FakeEntervo();
        // The four lines with IdLocal 1 become one payment and the single line with IdLocal 2
        // becomes another, which gives the expected count of two.
        entervo.Payments.AddRange([Line(1, 1, 1000, 1, 1100), Line(1, 2, 1002, 1, 100), Line(1, 3, 1000, 7, 500), Line(1, 4, 1003, 0, 0), Line(2, 1, 1004, 1300, 0)]);
        using var sp = Start(entervo);
        var processor = sp.CreateScope().ServiceProvider.GetRequiredService<IEntervoPaymentProcessor>();

        // The same processor is run twice against unchanged rows.
        Assert.Equal(2, (await processor.ProcessHistory(default, default)).AddCount);
        var again = await processor.ProcessHistory(default, default);
        // On the second pass both joined payments hash the same as before, so both count as
        // duplicates and nothing is added.
        Assert.Equal((0L, 2L), (again.AddCount, again.DuplicateCount));
        var payments = sp.GetRequiredService<IEntervoPaymentObjectCache>().Get(10);
        // The first payment's gross of 1100 and GST of 100 equal the amounts of its first two
        // lines, and its type is Facility. The IdLocal 2 payment carries zero amounts and the type
        // OtherCash.
        Assert.Equal([(1100L, 100L, PaymentTypeEnum.Facility), (0L, 0L, PaymentTypeEnum.OtherCash)], payments.Select(x => (x.RevenueGross, x.RevenueGST, x.Type)));
    }

    [Fact]
    public async Task CloudInfoRequests_ReachTheirProcessors_WhichImportFacilitiesDevicesTariffsAndEventTypes()
    {
        var entervo = new FakeEntervo();
        // A compound-type facility with key 1; the device below names it through SGRPKEY.
        entervo.Facilities.Add(new() { SOBJKEY1 = 1, SDEVTYPE = (int)DevTypeEnum.TYPE_COMPOUND, CLONGTEXT = "Car park" });
        entervo.Devices.Add(new() { SOBJKEY2 = 4, SGRPKEY = 1, SDEVTYPE = (int)DevTypeEnum.Exit, CLONGTEXT = "Exit 1" });
        entervo.Tariffs.Add(new() { LTARIFFDATAID = 8, CDESC = "Day" });
        entervo.EventTypes.Add(new() { EventCode = 9, Text = "Door open" });
        using var sp = Start(entervo);
        // A value for ServerPublicKey is stored before the processors and the cloud service are
        // initialised.
        sp.GetRequiredService<IDBSettingsRepository>().Value_Set("ServerPublicKey", "provisioned");
        sp.GetRequiredService<IEntervoFacilityProcessor>().Initialise();
        sp.GetRequiredService<IEntervoDeviceProcessor>().Initialise();
        sp.GetRequiredService<IEntervoTariffProcessor>().Initialise();
        sp.GetRequiredService<IEntervoEventTypeProcessor>().Initialise();
        sp.GetRequiredService<ICloudService>().Initialise();
        var repository = sp.GetRequiredService<IDBRepository>();

        // Receive returns Complete as soon as the message is accepted; the database rows are
        // written later, which is why Until is called afterwards.
        Assert.Equal(MessageProcessResponse.Complete, await Receive(sp, "ZIU.DevInfoReqBO"));
        Assert.Equal(MessageProcessResponse.Complete, await Receive(sp, "ZIU.TarInfoReqBO"));
        // The device and tariff requests together must produce exactly one device and one tariff.
        await Until(() => repository.EntervoDevices_Count() + repository.EntervoTariffs_Count() == 2);
        var device = Assert.Single(repository.EntervoDevices_Get(10));
        // The code comes from SOBJKEY2 and the facility from SGRPKEY. The Entervo Exit type is
        // expected to be stored as DeviceTypeEnum.OAK.
        Assert.Equal(("4", "1", (long)DeviceTypeEnum.OAK), (device.Code, device.Facility, device.Type));
        Assert.Equal(8, Assert.Single(repository.EntervoTariffs_Get(10)).Code);

        // The facility request is expected to import the event types as well, since no separate
        // request for them is sent.
        Assert.Equal(MessageProcessResponse.Complete, await Receive(sp, "ZIU.FacInfoReqBO"));
        await Until(() => repository.EntervoFacilities_Count() + repository.EntervoEventTypes_Count() == 2);
        var facility = Assert.Single(repository.EntervoFacilities_Get(10));
        // The Entervo TYPE_COMPOUND value is expected to be stored as FacilityTypeEnum.Compound.
        Assert.Equal(("1", (long)FacilityTypeEnum.Compound), (facility.Code, facility.Type));
        Assert.Equal(9, Assert.Single(repository.EntervoEventTypes_Get(10)).Code);
    }

    [Theory]
    [InlineData("--SiteCode=5", false)]
    [InlineData("--SiteCode=6", true)]
    [InlineData("--InterfaceCode=8", true)]
    [InlineData("--CloudHost=http://127.0.0.1:10", true)]
    public void Database_IsRecreated_WhenSiteCodeInterfaceCodeOrCloudHostChanges(string arg, bool recreated)
    {
        // The first run stores a marker and disposes its container; the second run opens the same
        // SQLite file with the extra argument.
        using (var sp = Start(new FakeEntervo()))
            sp.GetRequiredService<IDBSettingsRepository>().Value_Set("Marker", "kept");
        // Value_Get returns its "" default when the marker is missing, so "" means the database
        // was rebuilt. Only the unchanged site code keeps the marker.
        using (var sp = Start(new FakeEntervo(), arg))
            Assert.Equal(recreated ? "" : "kept", sp.GetRequiredService<IDBSettingsRepository>().Value_Get("Marker", ""));
    }

    [Fact]
    public void Start_IsRefused_WithoutSiteCode()
    {
        // The appended --SiteCode=0 overrides the default of 5, and Initialise is expected to
        // refuse to start with a zero site code.
        using var sp = Start(new FakeEntervo(), "--SiteCode=0");
        Assert.False(Program.Initialise(sp));
    }

    [Fact]
    public void PipeCommands_AnswerFromTheService()
    {
        using var sp = Start(new FakeEntervo());
        var commands = sp.GetRequiredService<INamedPipeCommandService>();

        // On a fresh database the dump reports a count of 0 for the facility table.
        Assert.Contains("DBRepository.EntervoFacilityDO.Count = 0", commands.Dump_Database(""));
        // "Sessions" is not a command the service knows, so its last output line is the not-found
        // marker.
        Assert.Equal("** Not Found", commands.Process("Sessions").Last());
        // An empty connection string fails before any connection is attempted, and the
        // ConnectionTest of the fake is never reached.
        Assert.Equal("Fail - Connection String Empty", commands.ConnectionStringTest("").Last());
    }

    [Fact]
    public async Task SettingsSync_FromTheCloud_IsStored_RegistersTheCrons_AndAHistoryChangeResyncsTheHashes()
    {
        using var cloud = new Cloud();
        using var sp = Start(new FakeEntervo(), $"--CloudHost={cloud.Host}");
        // Only the settings sync path gets the four settings; every other path, including the
        // event hash sync, gets an empty provisioned hash reply.
        cloud.Answer = path => path.EndsWith("Settings/Sync")
            ? new SettingSyncV1ResponseMessage { Provisioned = true, Settings = [new(ZiuSettingEnum.EntervoConnectionString, "Data Source=entervo", 1),
                new(ZiuSettingEnum.ZiuTimeZone, "Australia/Perth", 2), new(ZiuSettingEnum.EntervoEventFineCron, "*/5 * * * *", 3), new(ZiuSettingEnum.EntervoEventCoarseHistoryMinutes, "1440", 4)] }
            : new EventHashSyncV1ResponseMessage { Provisioned = true };
        // The unit must be provisioned for Cloud before the sync service is initialised.
        cloud.Provision(sp);
        sp.GetRequiredService<ISettingSyncService>().Initialise();
        sp.GetRequiredService<IEntervoEventProcessor>().Initialise();
        var settings = sp.GetRequiredService<ISettingsRepository>();

        // The sync is started through the topic bus, the way the running program starts it, rather
        // than by calling the service directly.
        sp.GetRequiredService<ITopicPublisher>().Publish(new SettingSyncRequestedTopic());
        // Two effects are awaited together: the time zone is stored, and an event hash sync is
        // requested, which the test name ties to the changed coarse history minutes.
        await Until(() => settings.TimeZone == "Australia/Perth" && cloud.Received.Any(x => x.Path.EndsWith("Hash/Event/Sync")));
        // LoadConfig rereads the stored settings, so the cron list below reflects the synced
        // fine-event cron.
        sp.GetRequiredService<IMainService>().LoadConfig();

        Assert.Equal(("Data Source=entervo", 1440), (settings.EntervoConnectionString, settings.EntervoEventCoarseHistoryMinutes));
        // Only the event fine cron was set, so it is the only cron registered.
        Assert.Equal(["EntervoEventFineCron"], sp.GetRequiredService<ICronService>().CronList());
    }

    [Fact]
    public async Task ProcessNowFromTheCloud_ImportsEveryKind_AndTheDataPushSendsThemInBatches()
    {
        var entervo = new FakeEntervo();
        // Two of every kind are added, so a batch size of one must split each kind across two
        // pushes.
        for (var i = 1; i <= 2; i++)
        {
            entervo.Facilities.Add(new() { SOBJKEY1 = i, CLONGTEXT = "Car park" });
            entervo.Devices.Add(new() { SOBJKEY2 = i, SGRPKEY = 1, CLONGTEXT = "Exit" });
            entervo.Tariffs.Add(new() { LTARIFFDATAID = i, CDESC = "Day" });
            entervo.EventTypes.Add(new() { EventCode = i, Text = "Door open" });
            // The datum differs in one digit per i, so the two events hash differently and both
            // are imported.
            entervo.Events.Add(new() { Datum = $"0120240305143{i}0000000000", DeviceCode = 3, FacilityCode = 2, CellCode = 1, Text = "Door open", EventCode = 9 });
            entervo.Entries.Add(new() { EPan = "A" + i, DeviceCode = "4", FacilityCode = "2", CellCode = "1", ActionTime = new DateTime(2024, 3, 5, 14, 30, 0), TransactionType = ((int)EntervoTransactionTypeEnum.Session).ToString() });
            entervo.Payments.Add(new() { IdLocal = i, IdDevice = 6, Block = 3, Sequence = 1, ActionTime = new LocalDateTime(2024, 3, 5, 14, 30), Facility = 2, Device = 6, EPan = "P" + i, ArtClassRef = 1000, ArtRef = 1, Amount = 1100 });
        }
        using var cloud = new Cloud();
        // SyncMaxObjectCount=1 caps each push at one object of each kind.
        using var sp = Start(entervo, $"--CloudHost={cloud.Host}", "--SyncMaxObjectCount=1");
        // Every push is answered Success, so the pushed objects can be cleared locally.
        cloud.Answer = _ => new DataPushV1ResponseMessage { Result = DeviceResponseResultEnum.Success, Provisioned = true };
        cloud.Provision(sp);
        sp.GetRequiredService<ICloudService>().Initialise();
        sp.GetRequiredService<IEntervoEventProcessor>().Initialise();
        sp.GetRequiredService<IEntervoMovementProcessor>().Initialise();
        sp.GetRequiredService<IEntervoPaymentProcessor>().Initialise();
        sp.GetRequiredService<IEntervoFacilityProcessor>().Initialise();
        sp.GetRequiredService<IEntervoDeviceProcessor>().Initialise();
        sp.GetRequiredService<IEntervoTariffProcessor>().Initialise();
        sp.GetRequiredService<IEntervoEventTypeProcessor>().Initialise();
        var db = sp.GetRequiredService<IDBRepository>();
        var (events, movements, payments) = (sp.GetRequiredService<IEntervoEventObjectCache>(), sp.GetRequiredService<IEntervoMovementObjectCache>(), sp.GetRequiredService<IEntervoPaymentObjectCache>());
        // Held gives the local counts for all seven kinds; the test waits for all of them to be 2
        // after the import and 0 after the push.
        long[] Held() => [db.EntervoFacilities_Count(), db.EntervoDevices_Count(), db.EntervoTariffs_Count(), db.EntervoEventTypes_Count(), events.Count(), movements.Count(), payments.Count()];

        // The "*" process type asks for every kind to be imported at once.
        Assert.Equal(MessageProcessResponse.Complete, await Receive(sp, "ZIU.ProcNowBO", "{\"ProcessType\":\"*\"}"));
        await Until(() => Held().All(x => x == 2));
        sp.GetRequiredService<ITopicPublisher>().Publish(new CloudSyncDataTopic());
        // The counts reaching zero shows that every successfully pushed object was removed from
        // the local store.
        await Until(() => Held().All(x => x == 0));

        var pushes = cloud.Received.Where(x => x.Path.EndsWith("Data/Push")).Select(x => sp.GetRequiredService<ICustomSerialization>().DeserializeObject<DataPushV1RequestMessage>(x.Body)).ToList();
        Assert.Equal(2, pushes.Count);
        // Each push carries exactly one object of every kind, so the two pushes together cover all
        // fourteen objects.
        Assert.All(pushes, p => Assert.Equal([1, 1, 1, 1, 1, 1, 1], new[] { p.Facilities.Count, p.Devices.Count, p.Tariffs.Count, p.EventTypes.Count, p.Events.Count, p.Movements.Count, p.Payments.Count }));
        // The facilities go up in code order, 1 before 2.
        Assert.Equal(["1", "2"], pushes.Select(p => p.Facilities[0].FacilityCode));
    }

    [Fact]
    public async Task HashSyncs_AfterARestart_TakeTheCloudsHashes_SoRecordsItHoldsAreNotImportedAgain()
    {
        var entervo = new FakeEntervo();
        entervo.Events.Add(new() { Datum = "012024030514300000000000", DeviceCode = 3, FacilityCode = 2, CellCode = 1, Text = "Door open", EventCode = 9 });
        entervo.Entries.Add(new() { EPan = "A", DeviceCode = "4", FacilityCode = "2", CellCode = "1", ActionTime = new DateTime(2024, 3, 5, 14, 30, 0), TransactionType = ((int)EntervoTransactionTypeEnum.Session).ToString() });
        entervo.Payments.Add(new() { IdLocal = 1, IdDevice = 6, Block = 3, Sequence = 1, ActionTime = new LocalDateTime(2024, 3, 5, 14, 30), Facility = 2, Device = 6, EPan = "P", ArtClassRef = 1000, ArtRef = 1, Amount = 1100 });
        // Runs the three history imports one after another, in the order event, movement, payment.
        async Task<ImportResultModel[]> Import(IServiceProvider sp) => [await sp.GetRequiredService<IEntervoEventProcessor>().ProcessHistory(default, default),
            await sp.GetRequiredService<IEntervoMovementProcessor>().ProcessHistory(default, default), await sp.GetRequiredService<IEntervoPaymentProcessor>().ProcessHistory(default, default)];
        Dictionary<string, SyncObjectBase> pushed;
        using (var before = Start(entervo))
        {
            await Import(before);
            // The first import's hash and import instant for each kind are kept to play the
            // cloud's part after the restart.
            pushed = new() { ["Event"] = before.GetRequiredService<IEntervoEventObjectCache>().Get(1)[0], ["Movement"] = before.GetRequiredService<IEntervoMovementObjectCache>().Get(1)[0], ["Payment"] = before.GetRequiredService<IEntervoPaymentObjectCache>().Get(1)[0] };
        }
        using var cloud = new Cloud();
        using var sp = Start(entervo, $"--CloudHost={cloud.Host}");
        cloud.Answer = path =>
        {
            // The sixth segment of the request path names the kind and must match the keys Event,
            // Movement or Payment; any other value gets a payment reply.
            var kind = path.Split('/')[5];
            // dynamic lets the same Provisioned and Items assignment work on all three reply
            // types.
            dynamic reply = kind == "Event" ? new EventHashSyncV1ResponseMessage() : kind == "Movement" ? new MovementHashSyncV1ResponseMessage() : new PaymentHashSyncV1ResponseMessage();
            (reply.Provisioned, reply.Items) = (true, new List<ObjectHashSyncDetail> { new() { Hash = pushed[kind].Hash, Instant = pushed[kind].ImportInstant, SyncLevel = 1 } });
            return reply;
        };
        // The new container points at Cloud's host, so it must be provisioned before the hash
        // syncs can reach it.
        cloud.Provision(sp);

        sp.GetRequiredService<IEntervoEventHashSyncService>().SyncNow();
        sp.GetRequiredService<IEntervoMovementHashSyncService>().SyncNow();
        sp.GetRequiredService<IEntervoPaymentHashSyncService>().SyncNow();
        // The syncs run in the background, so the test waits until every cache holds the hash that
        // the cloud returned.
        await Until(() => sp.GetRequiredService<IEntervoEventObjectCache>().Exists(pushed["Event"].Hash) && sp.GetRequiredService<IEntervoMovementObjectCache>().Exists(pushed["Movement"].Hash)
            && sp.GetRequiredService<IEntervoPaymentObjectCache>().Exists(pushed["Payment"].Hash));

        // With the cloud's hashes loaded, each import finds its one row already held: no adds and
        // one duplicate for each kind.
        Assert.All(await Import(sp), r => Assert.Equal((0L, 1L), (r.AddCount, r.DuplicateCount)));
    }

    [Fact]
    public void Maintenance_ExpiresHashesOlderThanTheHistoryWindow()
    {
        using var sp = Start(new FakeEntervo());
        var cache = sp.GetRequiredService<IEntervoEventObjectCache>();
        var now = SystemClock.Instance.GetCurrentInstant();
        // One hash is a day old and the other is current, on either side of the history window
        // that maintenance keeps.
        cache.Add(new HashObjectBase { Hash = "old", Instant = now - Duration.FromDays(1) });
        cache.Add(new HashObjectBase { Hash = "new", Instant = now });
        // The hash sync service must be initialised to handle the maintenance topic.
        sp.GetRequiredService<IEntervoEventHashSyncService>().Initialise();

        // The assertion follows with no wait, so the expiry has to finish before Publish returns.
        sp.GetRequiredService<ITopicPublisher>().Publish(new MaintenanceCron());

        Assert.Equal((false, true), (cache.Exists("old"), cache.Exists("new")));
    }

    static async Task Until(Func<bool> done)
    {
        // Polls every 50 ms and fails the test once ten seconds have passed without the condition
        // becoming true.
        for (var end = DateTime.UtcNow.AddSeconds(10); !done(); await Task.Delay(50))
            Assert.True(DateTime.UtcNow < end, "timed out");
    }

    // A bus object from the cloud, handed to the IoT provider as its hub connection hands it one.
    static Task<MessageProcessResponse> Receive(IServiceProvider sp, string objectType, string body = "{}")
    {
        var message = new Message(Encoding.UTF8.GetBytes(body));
        message.Properties[IotObjectProperties.ObjectType] = objectType;
        var iot = sp.GetRequiredService<IIotProvider>();
        // MessageReceived is a non-public instance method, so it is found and invoked through
        // reflection, and its result is cast back to the task it returns.
        return (Task<MessageProcessResponse>)iot.GetType().GetMethod("MessageReceived", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(iot, [message]);
    }
}

// Test double of 001's IUnitOfWork: the Entervo database's rows, served as one page.
public class FakeEntervo : IUnitOfWork
{
    public List<EventDO> Events = [];
    public List<TransactionDO> Entries = [], Exits = [];
    public List<PaymentDO> Payments = [];
    public List<GeometryLDO> Facilities = [], Devices = [];
    public List<TariffDataDO> Tariffs = [];
    public List<EventTypeDO> EventTypes = [];

    /// <summary>
    /// Only the first page, with skip 0, returns the rows, as a copy; any later skip gets an empty
    /// list, so a processor that pages until it gets an empty page stops after one. The take value
    /// is ignored.
    /// </summary>
    static Task<List<T>> Page<T>(List<T> rows, long skip = 0) => Task.FromResult(skip == 0 ? rows.ToList() : []);
    public Task<List<EventDO>> Events_Get(string datumFrom, string datumTo, long langRef, long skip, long take) => Page(Events, skip);
    /// <summary>
    /// The count ignores the datum range and the language, so it always equals the full list's
    /// size.
    /// </summary>
    public Task<long> Events_Count(string datumFrom, string datumTo, long langRef) => Task.FromResult((long)Events.Count);
    public Task<long> Entervo_LanguageRef() => Task.FromResult(1L);
    public Task<List<TransactionDO>> Transactions_Entry_Get(LocalDateTime from, LocalDateTime to, long skip, long take) => Page(Entries, skip);
    public Task<List<TransactionDO>> Transactions_Exit_Get(LocalDateTime from, LocalDateTime to, long skip, long take) => Page(Exits, skip);
    public Task<List<PaymentDO>> Payments_Get(LocalDateTime from, LocalDateTime to) => Page(Payments);
    public Task<List<GeometryLDO>> Facilities_GetAll() => Page(Facilities);
    public Task<List<GeometryLDO>> Devices_GetAll() => Page(Devices);
    public Task<List<TariffDataDO>> Tariffs_GetAll() => Page(Tariffs);
    public Task<List<EventTypeDO>> EventTypes_Get(long langRef) => Page(EventTypes);
    public Task<bool> ConnectionTest() => Task.FromResult(true);
    /// <summary>
    /// These two calls throw NotSupportedException, so any test that reached them would fail.
    /// </summary>
    public Task<long> GetCustomerMovementsLastRow(DateTime startSearch) => throw new NotSupportedException("not used by 004");
    public Task<List<MovementDO>> GetCustomerMovements(long lastRow, List<int> facility) => throw new NotSupportedException("not used by 004");
    public void Dispose() { }
}
