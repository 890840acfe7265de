// The device program the tests run: the pieces a program owns (settings, repository, API service,
// obfuscation, events, named pipe and cloud services, a cron topic, a bus object), modelled on 002,
// joined to 008 the way 002's Program does. Plus a one-handler cloud on 127.0.0.1.
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using DorriBex.Common.DeviceLib;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.DeviceLib.DAL.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.Enumerations;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Responses;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TransportLib.Serialization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using NodaTime;
using Xunit;

namespace DorriBex.DeviceLib.Tests;

/// <summary>
/// Bound from the "--Name=value" arguments in TestDevice's constructor by config.Get, so each
/// property name must match its argument key. The one instance is registered as this class and as
/// each of the three config interfaces it implements.
/// </summary>
public class AppSettings : IDBUpdaterConfig, IProxyConfig, ILogConfig
{
    public string DBFile { get; set; }
    public string LogPath { get; set; }
    public string CloudHost { get; set; }
    public string LogHost { get; set; }
    public string ProxyUri { get; set; }
    public ushort InterfaceCode { get; set; }
    /// <summary>
    /// Stays at 10240 unless a configuration key sets it, and TestDevice passes no such key.
    /// </summary>
    public int LogFileSizeLimitBytes { get; set; } = 10240;
    public bool DisableLogUpload { get; set; }
}

[TableName("Setting")]
public class SettingDO : DBBase, ISettingDO
{
    /// <summary>
    /// Excluded from the table as a column and forwarded to SettingId, so the row key is stored in
    /// one column only.
    /// </summary>
    [Ignore] public override long Identity { get => SettingId; set => SettingId = value; }
    [PrimaryKey, AutoIncrement, ColumnName("SettingId")] public long SettingId { get; set; }
    [ColumnName("S_Name")] public string Name { get; set; }
    [ColumnName("S_Value")] public string Value { get; set; }
}

/// <summary>
/// Every lookup of cron rows below goes by Key, never by CronJobId, so Key is what names a job to
/// callers.
/// </summary>
[TableName("CronJob")]
public class CronJobDO : DBBase
{
    [Ignore] public override long Identity { get => CronJobId; set => CronJobId = value; }
    [PrimaryKey, AutoIncrement, ColumnName("CronJobId")] public long CronJobId { get; set; }
    [ColumnName("CJ_Key")] public string Key { get; set; }
    [ColumnName("CJ_PreviousRunTimeUTC")] public Instant? PreviousRunTimeUTC { get; set; }
    [ColumnName("CJ_NextRunTimeUTC")] public Instant NextRunTimeUTC { get; set; }
    [ColumnName("CJ_Schedule")] public string Schedule { get; set; }
    [ColumnName("CJ_CronTopicName")] public string CronTopicName { get; set; }
    [ColumnName("CJ_CronTopicData")] public string CronTopicData { get; set; }
}

// As 002's DBRepository: a connection per instance, every access under one process-wide lock.
public class DBRepository(AppSettings appSettings) : IDBRepositoryBase, IDBCronRepository, IDisposable
{
    /// <summary>
    /// Static, so it is shared by every repository instance. The repository is registered as
    /// transient, so several instances, each with its own connection to the same file, can be alive
    /// at once; this lock serialises all of them within the process.
    /// </summary>
    static readonly object _dbLock = new();
    /// <summary>
    /// Each instance opens its own connection to DBFile and closes it in Dispose.
    /// </summary>
    readonly SQLiteConnection _db = new(appSettings.DBFile);

    public void Dispose() => _db.Close();

    /// <summary>
    /// New items are inserted and existing ones updated, so callers only fill the fields and never
    /// choose between the two.
    /// </summary>
    void Save(DBBase item) { if (item.IsNew) _db.Insert(item); else _db.Update(item); }

    /// <summary>
    /// Copies the job's columns into a CronJobModel; CronJobId is not carried over.
    /// </summary>
    static CronJobModel Model(CronJobDO x) => new() { Key = x.Key, Schedule = x.Schedule, NextRunTimeUTC = x.NextRunTimeUTC, PreviousRunTimeUTC = x.PreviousRunTimeUTC, CronTopicName = x.CronTopicName, CronTopicData = x.CronTopicData };

    /// <summary>
    /// The lookup and the write share one lock, so two calls setting a new name cannot both insert.
    /// It returns true whenever no exception is thrown.
    /// </summary>
    public bool Setting_Set(string name, string value)
    {
        lock (_dbLock)
        {
            var item = _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name) ?? new SettingDO { Name = name };
            item.Value = value;
            Save(item);
            return true;
        }
    }

    /// <summary>
    /// Returns null when no setting has the name.
    /// </summary>
    public ISettingDO Setting_Get(string name) { lock (_dbLock) return _db.Table<SettingDO>().FirstOrDefault(x => x.Name == name); }

    /// <summary>
    /// Upsert by Key: an existing job takes the model's other five fields, and an unknown key gets
    /// a new row.
    /// </summary>
    public void CronJob_Update(CronJobModel m)
    {
        lock (_dbLock)
        {
            var item = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == m.Key) ?? new CronJobDO { Key = m.Key };
            (item.Schedule, item.NextRunTimeUTC, item.PreviousRunTimeUTC, item.CronTopicName, item.CronTopicData) = (m.Schedule, m.NextRunTimeUTC, m.PreviousRunTimeUTC, m.CronTopicName, m.CronTopicData);
            Save(item);
        }
    }

    // While a test sets SlowToRun, each lookup of due jobs takes 2.5 s, counting the lookups inside at once.
    public static volatile bool SlowToRun;
    /// <summary>
    /// Both change only under _dbLock. MostInToRun keeps the highest count seen, so two lookups
    /// whose sleeps overlap leave it at 2.
    /// </summary>
    public static int InToRun, MostInToRun;

    public List<CronJobModel> CronJob_Get_ToRun(Instant currentInstant)
    {
        // The sleep sits between two separate lock scopes rather than inside one, so concurrent
        // callers really overlap and the count can exceed 1.
        if (SlowToRun)
        {
            lock (_dbLock) MostInToRun = Math.Max(MostInToRun, ++InToRun);
            Thread.Sleep(2500);
            lock (_dbLock) InToRun--;
        }
        // Returns the jobs due at or before currentInstant, so a job due exactly at that instant
        // is included. The rows are materialised before Model maps them.
        lock (_dbLock) return _db.Table<CronJobDO>().Where(x => x.NextRunTimeUTC <= currentInstant).ToList().Select(Model).ToList();
    }

    public List<CronJobModel> CronJob_Get_All() { lock (_dbLock) return _db.Table<CronJobDO>().ToList().Select(Model).ToList(); }

    /// <summary>
    /// Deleting a key that has no row does nothing.
    /// </summary>
    public void CronJob_Delete(string key)
    {
        lock (_dbLock)
        {
            var item = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == key);
            if (item != null) _db.Delete(item);
        }
    }

    /// <summary>
    /// Returns null for an unknown key.
    /// </summary>
    public CronJobModel CronJob_Get(string key)
    {
        lock (_dbLock)
        {
            var item = _db.Table<CronJobDO>().FirstOrDefault(x => x.Key == key);
            return item == null ? null : Model(item);
        }
    }
}

/// <summary>
/// Registered twice as scoped, once for ILogUploader and once for IAPIServiceBase, so one scope can
/// hold one instance per interface. The hosts come from the settings, which TestDevice points at
/// its TestCloud.
/// </summary>
public class APIService(IServiceProvider serviceProvider, ILogger logger, AppSettings appSettings) : APIServiceBase(serviceProvider, logger), ILogUploader
{
    protected override string CloudHost => appSettings.CloudHost;
    protected override string LogHost => appSettings.LogHost;
    protected override string ProvisioningEndpoint => "/api/V1/Importer/Provisioning";
    /// <summary>
    /// Builds a new dictionary on each call that carries the interface code as text, "42" under
    /// TestDevice's arguments.
    /// </summary>
    protected override Dictionary<string, string> Headers_Get() => new() { ["X-InterfaceCode"] = appSettings.InterfaceCode.ToString() };

    /// <summary>
    /// Passes the upload path, the file and the same header dictionary to the base's
    /// UploadFileAsync.
    /// </summary>
    public Task<FileUploadResponse> LogFileUploadAsync(string file) => UploadFileAsync("/Logging/Importer/Interface", file, Headers_Get());
}

/// <summary>
/// Hands the bytes and InterfaceCode to the provider's Xor, so the result depends on the configured
/// code.
/// </summary>
public class ApplicationService(IObfusticationProvider obfusticationProvider, AppSettings appSettings) : IApplicationObfusticationProvider
{
    public byte[] Obfusticate(byte[] bytes) => obfusticationProvider.Xor(bytes, appSettings.InterfaceCode);
}

/// <summary>
/// Both members do nothing, so event calls made through this interface have no effect in the tests.
/// </summary>
public class EventService : IEventServiceBase
{
    public void Reboot_Add() { }
    public void PublishDeferred() { }
}

public interface INamedPipeCommandService
{
    List<string> Echo(string data);
}

/// <summary>
/// The parameterless constructor serves the container, and the args constructor passes its
/// arguments to the base. Echo answers the data "hi" with the single line "echo hi".
/// </summary>
public class NamedPipeCommandService : NamedPipeCommandServiceBase<INamedPipeCommandService, NamedPipeCommandService, NamedPipeService>, INamedPipeCommandService
{
    public NamedPipeCommandService() { }
    public NamedPipeCommandService(string[] args) : base(args) { }

    [Command("echo")]
    public List<string> Echo(string data) => new() { "echo " + data };
}

public class NamedPipeService : NamedPipeServiceBase<INamedPipeCommandService>, INamedPipeService
{
    /// <summary>
    /// Built once per process from a new GUID in "N" form, so separate test runs get separate
    /// pipes. Both constructors use it.
    /// </summary>
    public static readonly string PipeName = "dlt." + Guid.NewGuid().ToString("N");
    public NamedPipeService(ILogger logger, IServiceProvider serviceProvider) : base(PipeName, false, logger, serviceProvider) { }
    public NamedPipeService() : base(PipeName) { }
}

/// <summary>
/// Has no members. Configure registers it with the serialization binder together with this
/// assembly's other CronTopicBase types.
/// </summary>
public class PingCron : CronTopicBase { }

/// <summary>
/// Carries Text to CloudService.Ping. Configure registers it with the binder together with this
/// assembly's other IotBusObjectBase types.
/// </summary>
[JsonObject("TEST.PingBO")]
public class PingBusObject : IotBusObjectBase
{
    public string Text { get; set; }
}

public interface ICloudService
{
    void Initialise();
}

/// <summary>
/// Initialise subscribes Ping for PingBusObject. SyncData reports success without syncing anything.
/// </summary>
public class CloudService(IServiceProvider serviceProvider, ILogger logger) : CloudServiceBase(serviceProvider, logger), ICloudService
{
    /// <summary>
    /// Static, so every scoped CloudService instance adds to one queue that tests can read. It is
    /// concurrent because handlers and readers may run on different threads.
    /// </summary>
    public static readonly ConcurrentQueue<string> Pings = new();

    public void Initialise() => Subscribe<ICloudService, PingBusObject>(Ping);

    protected override Task<bool> SyncData() => Task.FromResult(true);

    Task<MessageProcessResponse> Ping(PingBusObject ping)
    {
        Pings.Enqueue(ping.Text);
        return Task.FromResult(MessageProcessResponse.Complete);
    }
}

/// <summary>ConfigureServices in the constructor, Configure and the database in Configure(); its cloud and log host is Cloud.</summary>
public sealed class TestDevice : IDisposable
{
    /// <summary>
    /// Each device gets a fresh temp directory for its database and logs; Dispose deletes it with
    /// its contents.
    /// </summary>
    public readonly string Dir = Directory.CreateTempSubdirectory("dlt").FullName;
    /// <summary>
    /// Field initialisers run before the constructor body, so Cloud.Host is ready when the
    /// arguments are built.
    /// </summary>
    public readonly TestCloud Cloud = new();
    public readonly ServiceProvider Services;
    public string LogPath => Path.Combine(Dir, "logs");

    public TestDevice(bool logUpload = false)
    {
        // Settings come only from these arguments. DisableLogUpload is the inverse of logUpload,
        // so new TestDevice() passes "--DisableLogUpload=True".
        var config = StartUp.BuildConfig(new[] { $"--DBFile={Dir}/device.db", $"--LogPath={LogPath}", $"--CloudHost={Cloud.Host}", $"--LogHost={Cloud.Host}", "--InterfaceCode=42", $"--DisableLogUpload={!logUpload}" }, "dlt.none.json", false).Build();
        var appSettings = config.Get<AppSettings>();
        var services = new ServiceCollection();
        services.AddSingleton<ILogger>(NullLogger.Instance);
        // Transient, so each resolution opens a new SQLite connection; a scope disposes the
        // connections it created when the scope ends.
        services.AddTransientMultiInterface<DBRepository, IDBRepositoryBase, IDBCronRepository>();
        services.AddScoped<ILogUploader, APIService>();
        services.AddScoped<IAPIServiceBase, APIService>();
        // The bound settings instance, shared by everything that takes the class or any of its
        // three interfaces.
        services.AddSingletonMultiInterface<AppSettings, IDBUpdaterConfig, IProxyConfig, ILogConfig>(appSettings);
        services.AddScoped<IApplicationObfusticationProvider, ApplicationService>();
        services.AddScoped<IEventServiceBase, EventService>();
        services.AddScoped<ICloudService, CloudService>();
        services.AddSingleton<INamedPipeService, NamedPipeService>();
        services.AddSingleton<INamedPipeCommandService, NamedPipeCommandService>();
        services.AddCrons();
        DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, config);
        DorriBex.Common.Device.TransportLib.StartUp.ConfigureServices(services, config);
        StartUp.ConfigureServicesLinux(services, config);
        DorriBex.Common.EncryptionLib.StartUp.ConfigureServices(services);
        services.AddLogging();
        services.ValidateLifeTimes();
        Services = services.BuildServiceProvider();
    }

    /// <summary>
    /// Call this after construction and before any database use. It runs the start-up configuration
    /// and registers this assembly's cron topics and bus objects with the binder, then creates and
    /// updates the database.
    /// </summary>
    public void Configure()
    {
        StartUp.Configure(Services);
        DorriBex.Common.Device.TransportLib.StartUp.Configure(Services);
        CustomSerializationBinder.Instance.RegisterDerivedTypes<CronTopicBase>(typeof(TestDevice).Assembly);
        CustomSerializationBinder.Instance.RegisterDerivedTypes<IotBusObjectBase>(typeof(TestDevice).Assembly);

        // When the method returns, the scope disposes the updater's services, including any
        // repository connections they opened.
        using var scope = Services.CreateScope();
        var dbUpdater = scope.ServiceProvider.GetRequiredService<IDBUpdater>();
        dbUpdater.Initialise();
        // Update receives this assembly and the resource-name prefix of its scripts.
        dbUpdater.Update(typeof(TestDevice).Assembly, "DorriBex.DeviceLib.Tests.Scripts.");
    }

    /// <summary>
    /// The container is disposed first, so repository connections close and services stop before
    /// the cloud and the directory holding the database are removed.
    /// </summary>
    public void Dispose()
    {
        Services.Dispose();
        Cloud.Dispose();
        Directory.Delete(Dir, true);
    }

    /// <summary>
    /// Polls done every 20 ms and fails the test once the deadline passes with done still false. If
    /// done is already true it returns without waiting; the default 5000 ms allows about 250 polls.
    /// </summary>
    public static async Task Until(Func<bool> done, int timeoutMs = 5000)
    {
        for (var end = DateTime.UtcNow.AddMilliseconds(timeoutMs); !done(); await Task.Delay(20))
            Assert.True(DateTime.UtcNow < end, "timed out");
    }
}

/// <summary>The cloud: answers each request with Answer(body, request, response) as the reply body.</summary>
public sealed class TestCloud : IDisposable
{
    readonly HttpListener _listener = new();
    /// <summary>
    /// Uses a port from the shared FreePort helper on the loopback address. The same string serves
    /// as the listener prefix and as the device's cloud and log host.
    /// </summary>
    public readonly string Host = $"http://127.0.0.1:{DorriBex.Tests.Shared.Cloud.FreePort()}";
    /// <summary>
    /// Read once per request, so a test may replace it at any time and the next request uses the
    /// new function. The function may set status or headers on the response before the body is
    /// written. The default replies with an empty body.
    /// </summary>
    public Func<string, HttpListenerRequest, HttpListenerResponse, string> Answer = (_, _, _) => "";

    public TestCloud()
    {
        // HttpListener prefixes must end with "/".
        _listener.Prefixes.Add(Host + "/");
        _listener.Start();
        // Requests are served one after another on a background task: the body is read, the answer
        // built, the UTF-8 reply written and the response closed. A slow Answer therefore delays
        // the next request.
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
                var reply = Encoding.UTF8.GetBytes(Answer(body, context.Request, context.Response));
                await context.Response.OutputStream.WriteAsync(reply);
                context.Response.Close();
            }
        });
    }

    /// <summary>
    /// Closing the listener turns IsListening false and makes the pending GetContextAsync fail,
    /// which ends the serving loop.
    /// </summary>
    public void Dispose() => _listener.Close();
}
