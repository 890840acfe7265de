using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Device.EntervoLib.DAL;
using DorriBex.Device.EntervoLib.DAL.DO;
using DorriBex.Device.EntervoLib.Enums;
using DorriBex.Device.ZIU.Entervo.Cron;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.ZIU.Entervo.Topics;
using PaymentTypeEnum = DorriBex.Common.ZIULib.Enumerations.PaymentTypeEnum;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using Xunit;

namespace DorriBex.Device.ZIU.Entervo.Tests;

// 004 as its Program joins it, on a SQLite file in a temp folder, with the Entervo (Oracle)
// database behind 001's IUnitOfWork replaced by the lists of FakeEntervo.
public class EntervoTests : IDisposable
{
    readonly string _dir = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    ServiceProvider Start(FakeEntervo entervo, params string[] args)
    {
        var services = new ServiceCollection();
        Program.ConfigureServices([$"--DBFile={_dir}/ziu.db", $"--LogPath={_dir}/logs", "--SiteCode=5", "--InterfaceCode=7", "--CloudHost=http://127.0.0.1:9", .. args], services);
        services.AddTransient<IUnitOfWork>(_ => entervo);
        var sp = services.BuildServiceProvider();
        Program.ServiceProvider = sp;
        ((ICustomSerializationBinder)CustomSerializationBinder.Instance).RegisterDerivedTypes<CronTopicBase>(typeof(Program).Assembly);
        Program.CreateOrUpdateDatabase(sp, sp.GetRequiredService<IAppSettings>());
        return sp;
    }

    [Fact]
    public async Task EventImport_AddsEvents_SkipsTextless_CountsBadDatums_AndDropsHashDuplicates()
    {
        EventDO Ev(string datum, string text) => new() { Datum = datum, DeviceCode = 3, FacilityCode = 2, CellCode = 1, Text = text, EventCode = 9 };
        var entervo = new FakeEntervo();
        entervo.Events.AddRange([Ev("012024030514300000000000", "Door open"), Ev("012024030514300000000000", "Door open"), Ev("012024030514310000000000", ""), Ev("01XXXXXXXXXXXXXX00000000", "Bad")]);
        using var sp = Start(entervo);

        var result = await sp.CreateScope().ServiceProvider.GetRequiredService<IEntervoEventProcessor>().ProcessHistory(default, default);

        Assert.Equal((2L, 1L, 1L, 1L), (result.AddCount, result.DuplicateCount, result.SkipCount.Value, result.ErrorCount));
        var cached = Assert.Single(sp.GetRequiredService<IEntervoEventObjectCache>().Get(10));
        Assert.Equal((new LocalDateTime(2024, 3, 5, 14, 30), "3", "2", "9"), (cached.LocalDateTime, cached.Device, cached.Facility, cached.Code));
    }

    [Fact]
    public async Task MovementImport_MapsTransactionTypes_AndDropsHashDuplicates()
    {
        TransactionDO Tx(string ePan, string type) => new() { EPan = ePan, DeviceCode = "4", FacilityCode = "2", CellCode = "1", ActionTime = new DateTime(2024, 3, 5, 14, 30, 0), TransactionType = type };
        string T(EntervoTransactionTypeEnum type) => ((int)type).ToString();
        var entervo = new FakeEntervo();
        entervo.Entries.AddRange([Tx("A", T(EntervoTransactionTypeEnum.Session)), Tx("A", T(EntervoTransactionTypeEnum.Session)), Tx("B", T(EntervoTransactionTypeEnum.Subscription))]);
        entervo.Exits.AddRange([Tx("C", T(EntervoTransactionTypeEnum.EventSession)), Tx("D", T(EntervoTransactionTypeEnum.Staff)), Tx("E", T(EntervoTransactionTypeEnum.Exit_Reserved)), Tx("F", "x")]);
        using var sp = Start(entervo);

        var result = await sp.CreateScope().ServiceProvider.GetRequiredService<IEntervoMovementProcessor>().ProcessHistory(default, default);

        Assert.Equal((6L, 1L), (result.AddCount, result.DuplicateCount));
        Assert.Equal([MovementTypeEnum.Customer, MovementTypeEnum.Subscription, MovementTypeEnum.Event, MovementTypeEnum.Staff, MovementTypeEnum.None, MovementTypeEnum.None],
            sp.GetRequiredService<IEntervoMovementObjectCache>().Get(10).Select(x => (MovementTypeEnum)x.Type));
    }

    [Fact]
    public async Task PaymentImport_JoinsLinesIntoPayments_AndDropsHashDuplicates()
    {
        PaymentDO Line(long idLocal, long sequence, long artClass, long art, long amount) => new() { IdLocal = idLocal, IdDevice = 6, Block = 3, Sequence = sequence, ActionTime = new LocalDateTime(2024, 3, 5, 14, 30), Facility = 2, Device = 6, EPan = "P" + idLocal, ArtClassRef = artClass, ArtRef = art, Amount = amount };
        var entervo = new FakeEntervo();
        entervo.Payments.AddRange([Line(1, 1, 1000, 1, 1100), Line(1, 2, 1002, 1, 100), Line(1, 3, 1000, 7, 500), Line(1, 4, 1003, 0, 0), Line(2, 1, 1004, 1300, 0)]);
        using var sp = Start(entervo);
        var processor = sp.CreateScope().ServiceProvider.GetRequiredService<IEntervoPaymentProcessor>();

        Assert.Equal(2, (await processor.ProcessHistory(default, default)).AddCount);
        var again = await processor.ProcessHistory(default, default);
        Assert.Equal((0L, 2L), (again.AddCount, again.DuplicateCount));
        var payments = sp.GetRequiredService<IEntervoPaymentObjectCache>().Get(10);
        Assert.Equal([(1100L, 100L, PaymentTypeEnum.Facility), (0L, 0L, PaymentTypeEnum.OtherCash)], payments.Select(x => (x.RevenueGross, x.RevenueGST, x.Type)));
    }

    [Fact]
    public async Task CloudInfoRequests_ImportFacilitiesDevicesTariffsAndEventTypes()
    {
        var entervo = new FakeEntervo();
        entervo.Facilities.Add(new() { SOBJKEY1 = 1, SDEVTYPE = (int)DevTypeEnum.TYPE_COMPOUND, CLONGTEXT = "Car park" });
        entervo.Devices.Add(new() { SOBJKEY2 = 4, SGRPKEY = 1, SDEVTYPE = (int)DevTypeEnum.Exit, CLONGTEXT = "Exit 1" });
        entervo.Tariffs.Add(new() { LTARIFFDATAID = 8, CDESC = "Day" });
        entervo.EventTypes.Add(new() { EventCode = 9, Text = "Door open" });
        using var sp = Start(entervo);
        sp.GetRequiredService<IDBSettingsRepository>().Value_Set("ServerPublicKey", "provisioned");
        sp.GetRequiredService<IEntervoFacilityProcessor>().Initialise();
        sp.GetRequiredService<IEntervoDeviceProcessor>().Initialise();
        sp.GetRequiredService<IEntervoTariffProcessor>().Initialise();
        sp.GetRequiredService<IEntervoEventTypeProcessor>().Initialise();

        var publisher = sp.GetRequiredService<ITopicPublisher>();
        var repository = sp.GetRequiredService<IDBRepository>();
        async Task Until(Func<bool> done) { for (var i = 0; i < 100 && !done(); i++) await Task.Delay(50); }

        publisher.Publish(new DevicesRequestTopic());
        publisher.Publish(new TariffsRequestTopic());
        await Until(() => repository.EntervoDevices_Count() + repository.EntervoTariffs_Count() == 2);
        var device = Assert.Single(repository.EntervoDevices_Get(10));
        Assert.Equal(("4", "1", (long)DeviceTypeEnum.OAK), (device.Code, device.Facility, device.Type));
        Assert.Equal(8, Assert.Single(repository.EntervoTariffs_Get(10)).Code);

        publisher.Publish(new FacilitiesRequestTopic());
        await Until(() => repository.EntervoFacilities_Count() + repository.EntervoEventTypes_Count() == 2);
        var facility = Assert.Single(repository.EntervoFacilities_Get(10));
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
        using (var sp = Start(new FakeEntervo()))
            sp.GetRequiredService<IDBSettingsRepository>().Value_Set("Marker", "kept");
        using (var sp = Start(new FakeEntervo(), arg))
            Assert.Equal(recreated ? "" : "kept", sp.GetRequiredService<IDBSettingsRepository>().Value_Get("Marker", ""));
    }

    [Fact]
    public void Start_IsRefused_WithoutSiteCode()
    {
        using var sp = Start(new FakeEntervo(), "--SiteCode=0");
        Assert.False(Program.Initialise(sp));
    }

    [Fact]
    public void PipeCommands_AnswerFromTheService()
    {
        using var sp = Start(new FakeEntervo());
        var commands = sp.GetRequiredService<INamedPipeCommandService>();

        Assert.Contains("DBRepository.EntervoFacilityDO.Count = 0", commands.Dump_Database(""));
        Assert.Equal("** Not Found", commands.Process("Sessions").Last());
        Assert.Equal("Fail - Connection String Empty", commands.ConnectionStringTest("").Last());
    }

    [Fact]
    public void SettingsSync_CronSettings_RegisterTheImportCrons()
    {
        using var sp = Start(new FakeEntervo());
        using var scope = sp.CreateScope();
        scope.ServiceProvider.GetRequiredService<ISettingsProcessService>().Process([new(ZiuSettingEnum.EntervoEventFineCron, "*/5 * * * *", 1), new(ZiuSettingEnum.EntervoPaymentCoarseCron, "0 * * * *", 2)]);
        scope.ServiceProvider.GetRequiredService<IEntervoEventProcessor>().Initialise();
        scope.ServiceProvider.GetRequiredService<IEntervoPaymentProcessor>().Initialise();

        Assert.Equal(["EntervoEventFineCron", "EntervoPaymentCoarseCron"], sp.GetRequiredService<ICronService>().CronList().Order());
    }

    [Fact]
    public void Maintenance_ExpiresHashesOlderThanTheHistoryWindow()
    {
        using var sp = Start(new FakeEntervo());
        var cache = sp.GetRequiredService<IEntervoEventObjectCache>();
        var now = SystemClock.Instance.GetCurrentInstant();
        cache.Add(new HashObjectBase { Hash = "old", Instant = now - Duration.FromDays(1) });
        cache.Add(new HashObjectBase { Hash = "new", Instant = now });
        sp.GetRequiredService<IEntervoEventHashSyncService>().Initialise();

        sp.GetRequiredService<ITopicPublisher>().Publish(new MaintenanceCron());

        Assert.Equal((false, true), (cache.Exists("old"), cache.Exists("new")));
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

    static Task<List<T>> Page<T>(List<T> rows, long skip = 0) => Task.FromResult(skip == 0 ? rows.ToList() : []);
    public Task<List<EventDO>> Events_Get(string datumFrom, string datumTo, long langRef, long skip, long take) => Page(Events, skip);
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
    public Task<long> GetCustomerMovementsLastRow(DateTime startSearch) => throw new NotSupportedException("not used by 004");
    public Task<List<MovementDO>> GetCustomerMovements(long lastRow, List<int> facility) => throw new NotSupportedException("not used by 004");
    public void Dispose() { }
}
