// Stand-in for the cloud backend of the device programs (002 ZIU Commend, 004 ZIU Entervo, 012 Zdu):
// a server that commands devices and is not part of this code. It answers the REST calls at CloudHost
// and LogHost and hosts the IoT hub whose connection string its provisioning hands out, listening on
// 127.0.0.1 only and keeping in memory what devices send it.
//
// Usage:
//   dotnet run --project stubs/DorriBex.Cloud -- --urls http://127.0.0.1:5080 --hub-port 18830 \
//       --settings stubs/DorriBex.Cloud/cloud-settings.example.json [--logs /tmp/cloud-logs]
//   device: --CloudHost=http://127.0.0.1:5080 --LogHost=http://127.0.0.1:5080
//   curl http://127.0.0.1:5080/admin/devices                       devices, what they pushed and sent
//   curl http://127.0.0.1:5080/admin/devices/ziu-101               one device with all it pushed
//   curl -X POST http://127.0.0.1:5080/admin/devices/ziu-101/send/DEV.RebootBO -d ''
//   curl -X POST http://127.0.0.1:5080/admin/devices/ziu-101/send/ZIU.ProcNowBO -d '{"ProcessType":"IntercomStatistics"}'
//
// Devices are named by the codes in their headers (see Device): ziu-{InterfaceCode} (002),
// ziu-{SiteCode}-{InterfaceCode} (004), zdu-{SiteCode}-{DoorCode} (012); the settings file is keyed
// by these names (see DeviceLists and cloud-settings.example.json). Signed calls from a device this
// cloud has not provisioned (e.g. after a restart), or with a bad X-Signature, get 401, which makes
// the device provision again. Replies carry no Instant: the unit would set this machine's clock by it.
using System.Text;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using Org.BouncyCastle.Crypto.Parameters;
using DorriBex.Cloud;
using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.EncryptionLib.Providers;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.ZduLib.Messages.DataV3;
using DorriBex.Common.ZIULib.Messages.DataV1;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5080");
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
DorriBex.Common.TransportLib.StartUp.ConfigureServices(builder.Services, builder.Configuration);
var app = builder.Build();

// The messages and bus objects, registered as the devices register them.
DorriBex.Common.Device.TransportLib.StartUp.Configure(app.Services);
DorriBex.Common.ZIULib.StartUp.Configure(app.Services);
DorriBex.Common.ZduLib.StartUp.Configure(app.Services);
var busObjects = new[] { typeof(DorriBex.Common.Device.TransportLib.Locator), typeof(DorriBex.Common.ZIULib.StartUp), typeof(DorriBex.Common.ZduLib.StartUp) }
    .SelectMany(t => t.Assembly.GetTypes()).Where(t => typeof(IotBusObjectBase).IsAssignableFrom(t) && !t.IsAbstract)
    .ToDictionary(t => CustomSerializationBinder.Instance.NameOfType(t));

var json = new CustomSerialization();
var rsa = new RsaKeyProvider();
var signer = new ShaRsaSigningProvider(rsa);
rsa.KeyPairCreate(out var serverPrivate, out var serverPublic);
int hubPort = int.Parse(builder.Configuration["hub-port"] ?? "18830");
var logDir = builder.Configuration["logs"] ?? Path.Combine(Path.GetTempPath(), "dorribex-cloud-logs");
var settings = new SettingsFile(builder.Configuration["settings"]);
if (builder.Configuration["settings"] != null) settings.Load();
else Program.Log("no --settings file: devices get no settings or lists");
var devices = new Dictionary<string, Device>();
var hub = new Hub(devices, hubPort);
const int PageSize = 100;

IResult Say(int status, string text) => Results.Text(text + "\n", statusCode: status);
async Task<string> Body(HttpRequest request) => await new StreamReader(request.Body, Encoding.UTF8).ReadToEndAsync();

// The reply is signed as the device checks it: Base64(its obfuscation(SHA256withRSA(reply text))).
IResult Reply(HttpContext context, Device device, object message)
{
    var text = json.SerializeObject(message);
    context.Response.Headers["X-Signature"] = Convert.ToBase64String(device.Obfuscate(signer.Sign(text, serverPrivate)));
    return Results.Text(text, "application/json", Encoding.UTF8);
}

// A signed call: the body's X-Signature must verify with the key the device gave at provisioning.
Func<HttpContext, Task<IResult>> Signed<TReq>(Func<Device, TReq, object> answer) => async context =>
{
    var body = await Body(context.Request);
    var caller = Device.FromHeaders(context.Request.Headers);
    var path = context.Request.Path;
    if (caller == null) return Say(400, "the site, interface or door code headers are missing");
    Device device;
    lock (devices) devices.TryGetValue(caller.Id, out device);
    bool valid = false;
    try { valid = device != null && signer.Verify(body, device.Obfuscate(Convert.FromBase64String(context.Request.Headers["X-Signature"].ToString())), device.PublicKey); }
    catch (Exception) { }
    if (!valid)
    {
        Program.Log($"{caller.Id} {path}: {(device == null ? "not provisioned here" : "bad signature")} -> 401");
        return Results.Unauthorized();
    }
    TReq request;
    try { request = json.DeserializeObject<TReq>(body); }
    catch (JsonException ex) { Program.Log($"{caller.Id} {path}: unreadable request: {ex.Message}"); return Say(400, ex.Message); }
    object reply;
    lock (devices)
    {
        device.LastSeen = DateTime.Now;
        reply = answer(device, request);
    }
    return Reply(context, device, reply);
};

// Items past the level the device holds, in level order, one page at a time.
List<T> Page<T>(List<T> all, Func<T, ulong> level, ulong after, ref bool more)
{
    var items = all.Where(x => level(x) > after).OrderBy(level).ToList();
    more |= items.Count > PageSize;
    return items.Take(PageSize).ToList();
}

// Provisioning (unsigned): keep the device's key, hand out the server's key and the hub connection.
async Task<IResult> Provision(HttpContext context)
{
    var body = await Body(context.Request);
    var caller = Device.FromHeaders(context.Request.Headers);
    if (caller == null) return Say(400, "the site, interface or door code headers are missing");
    ProvisioningRequestMessage request;
    RsaKeyParameters key;
    try
    {
        request = json.DeserializeObject<ProvisioningRequestMessage>(body);
        key = rsa.PublicKeyFromBytes(caller.Obfuscate(Convert.FromBase64String(request.PublicKey)));
    }
    catch (Exception ex)
    {
        Program.Log($"{caller.Id} provisioning refused, its public key is unreadable with its codes: {ex.Message}");
        return Say(400, "public key unreadable");
    }
    Device device;
    lock (devices)
    {
        device = devices.GetValueOrDefault(caller.Id) ?? caller;
        if (device.HostHash != null && device.HostHash != request.HostHash) Program.Log($"{caller.Id} now provisions from another host ({request.HostHash})");
        device.HostHash = request.HostHash;
        device.PublicKey = key;
        device.Provisioned = device.LastSeen = DateTime.Now;
        devices[device.Id] = device;
    }
    Program.Log($"{device.Id} provisioned (host {request.HostHash}, iot {request.Iot})");
    return Reply(context, device, new ProvisioningResponseMessage
    {
        Result = DeviceResponseResultEnum.Success,
        PublicKey = Convert.ToBase64String(device.Obfuscate(rsa.PublicKeyToBytes(serverPublic))),
        IotConnection = request.Iot ? device.IotConnection(hubPort) : "",
    });
}
app.MapPost("/api/V1/Importer/Provisioning", (Delegate)Provision);
app.MapPost("/api/V3/Door/Provisioning", (Delegate)Provision);

app.MapPost("/api/V1/Importer/Settings/Sync", Signed<SettingSyncV1RequestMessage>((device, request) =>
{
    bool more = false;
    var reply = new SettingSyncV1ResponseMessage { Provisioned = true };
    reply.Settings = Page(settings.For(device.Id).ZiuSettings, x => x.SyncLevel, request.SyncLevel, ref more);
    reply.MoreData = more;
    Program.Log($"{device.Id} settings sync from level {request.SyncLevel}: {reply.Settings.Count} settings");
    return reply;
}));

// Answered in the form asked (002 asks for intercom statistic hashes with the payment hash message).
app.MapPost("/api/V1/Importer/Hash/{kind}/Sync", (HttpContext context, string kind) => Signed<DeviceSyncRequestMessageBase>((device, request) =>
{
    bool more = false;
    Instant from = ((dynamic)request).HashFromInstant;
    var type = request.GetType();
    dynamic reply = Activator.CreateInstance(type.Assembly.GetType(type.FullName.Replace("RequestMessage", "ResponseMessage")));
    var hashes = (device.Hashes.GetValueOrDefault(kind) ?? new()).Where(x => x.Instant >= from).ToList();
    List<ObjectHashSyncDetail> items = Page(hashes, x => x.SyncLevel, request.SyncLevel, ref more);
    reply.Items = items;
    reply.MoreData = more;
    reply.Provisioned = true;
    Program.Log($"{device.Id} {kind} hash sync from level {request.SyncLevel} since {from}: {items.Count} hashes");
    return (object)reply;
})(context));

app.MapPost("/api/V1/Importer/Data/Push", Signed<DataPushV1RequestMessage>((device, request) =>
{
    device.Keep("Facilities", request.Facilities);
    device.Keep("Devices", request.Devices);
    device.Keep("Tariffs", request.Tariffs);
    device.Keep("EventTypes", request.EventTypes);
    device.Keep("Events", request.Events);
    device.Keep("Movements", request.Movements);
    device.Keep("Sessions", request.Sessions);
    device.Keep("Payments", request.Payments);
    device.Keep("IntercomStatistics", request.IntercomStatistics);
    device.KeepHashes("Event", request.Events.Select(x => (x.Hash, x.Instant)));
    device.KeepHashes("Movement", request.Movements.Select(x => (x.Hash, x.Instant)));
    device.KeepHashes("Payment", request.Payments.Select(x => (x.Hash, x.Instant)));
    device.KeepHashes("Session", request.Sessions.Select(x => (x.Hash, x.EntryInstant)));
    device.KeepHashes("IntercomStatistic", request.IntercomStatistics.Select(x => (x.Hash, x.ImportInstant)));
    Program.Log($"{device.Id} data push: facilities {request.Facilities.Count}, devices {request.Devices.Count}, tariffs {request.Tariffs.Count}, " +
        $"event types {request.EventTypes.Count}, events {request.Events.Count}, movements {request.Movements.Count}, sessions {request.Sessions.Count}, " +
        $"payments {request.Payments.Count}, intercom statistics {request.IntercomStatistics.Count}");
    return new DataPushV1ResponseMessage { Result = DeviceResponseResultEnum.Success, Provisioned = true };
}));

app.MapPost("/api/V3/Door/Sync/Fast", Signed<FastSyncV3RequestMessage>((device, request) =>
{
    bool more = false;
    var reply = new FastSyncV3ResponseMessage { Provisioned = true };
    reply.Presences = Page(settings.For(device.Id).Presences, x => x.SyncLevel, request.PresenceSyncLevel, ref more);
    reply.MoreData = more;
    Program.Log($"{device.Id} fast sync: {reply.Presences.Count} presences");
    return reply;
}));

app.MapPost("/api/V3/Door/Sync/Medium", Signed<MediumSyncV3RequestMessage>((device, request) =>
{
    bool more = false;
    var reply = new MediumSyncV3ResponseMessage { Provisioned = true };
    reply.AccessTemporary = Page(settings.For(device.Id).AccessTemporary, x => x.SyncLevel, request.AccessTemporarySyncLevel, ref more);
    reply.MoreData = more;
    Program.Log($"{device.Id} medium sync: {reply.AccessTemporary.Count} temporary access");
    return reply;
}));

app.MapPost("/api/V3/Door/Sync/Slow", Signed<SlowSyncV3RequestMessage>((device, request) =>
{
    bool more = false;
    var lists = settings.For(device.Id);
    var reply = new SlowSyncV3ResponseMessage
    {
        Provisioned = true,
        Settings = Page(lists.ZduSettings, x => x.SyncLevel, request.SettingSyncLevel, ref more),
        Access = Page(lists.Access, x => x.SyncLevel, request.AccessSyncLevel, ref more),
        AccessDeny = Page(lists.AccessDeny, x => x.SyncLevel, request.AccessDenySyncLevel, ref more),
        PresenceSettings = Page(lists.PresenceSettings, x => x.SyncLevel, request.PresenceSettingSyncLevel, ref more),
    };
    reply.MoreData = more;
    Program.Log($"{device.Id} slow sync: {reply.Settings.Count} settings, {reply.Access.Count} allow, {reply.AccessDeny.Count} deny, {reply.PresenceSettings.Count} presence settings");
    return reply;
}));

// Log upload at LogHost + /Logging/Importer/Interface (002, 004) or /Logging/Site/Door (012).
app.MapPost("/Logging/{**path}", async (HttpRequest request) =>
{
    var caller = Device.FromHeaders(request.Headers);
    var form = await request.ReadFormAsync();
    var file = form.Files["LogFile"];
    if (caller == null || file == null) return Say(400, "codes or LogFile missing");
    var folder = Directory.CreateDirectory(Path.Combine(logDir, caller.Id)).FullName;
    var target = Path.Combine(folder, $"{DateTime.Now:yyyyMMdd-HHmmss}-{Path.GetFileName(file.FileName)}");
    await using (var stream = File.Create(target)) await file.CopyToAsync(stream);
    lock (devices) devices.GetValueOrDefault(caller.Id)?.Logs.Add(target);
    Program.Log($"{caller.Id} log upload ({request.Headers["X-Hardware"]}, {request.Headers["X-Version"]}): {target}");
    return Results.Ok();
});

IResult Show(object value) => Results.Text(JsonConvert.SerializeObject(value, Formatting.Indented, new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb)), "application/json");

app.MapGet("/admin/devices", async () =>
{
    var connected = await hub.Connected();
    lock (devices) return Show(devices.Values.Select(d => d.Summary(connected.Contains(d.Id))).ToList());
});

app.MapGet("/admin/devices/{id}", (string id) =>
{
    lock (devices) return devices.TryGetValue(id, out var device) ? Show(device) : Say(404, $"no device {id}");
});

// Sends any bus object the devices know, with the JSON body as its fields (empty: all defaults).
app.MapPost("/admin/devices/{id}/send/{objectType}", async (HttpRequest request, string id, string objectType) =>
{
    bool known;
    lock (devices) known = devices.ContainsKey(id);
    if (!known) return Say(404, $"no device {id}");
    if (!busObjects.TryGetValue(objectType, out var type))
        return Say(404, $"no bus object {objectType}; known: {string.Join(", ", busObjects.Keys.Order())}");
    var body = await Body(request);
    object busObject;
    try { busObject = json.DeserializeObject(string.IsNullOrWhiteSpace(body) ? "{}" : body, type); }
    catch (JsonException ex) { return Say(400, ex.Message); }
    if (!(await hub.Connected()).Contains(id)) return Say(409, $"{id} is not connected to the hub");
    var correlation = await hub.Send(id, objectType, json.SerializeObject(busObject));
    return Say(200, $"sent {objectType} to {id}, correlation {correlation}");
});

await hub.Start();
Program.Log($"cloud stand-in on {builder.Configuration["urls"] ?? "http://127.0.0.1:5080"}, hub on 127.0.0.1:{hubPort}, logs in {logDir}");
await app.RunAsync();
await hub.Stop();

public partial class Program
{
    public static void Log(string text) => Console.WriteLine($"{DateTime.Now:HH:mm:ss} {text}");
}
