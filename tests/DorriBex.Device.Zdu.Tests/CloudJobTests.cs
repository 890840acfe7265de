// The cloud at the unit's boundaries: its REST API (an HttpListener on 127.0.0.1 whose replies are
// signed as 012's ApiService verifies them) and, while CloudJobTests run, its IoT hub (an MQTT broker
// speaking the device client's contract) with the unit provisioned for both.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.ZduLib.BusObjects;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Common.ZduLib.Messages.DataV3;
using DorriBex.Device.Zdu.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using MQTTnet;
using MQTTnet.Protocol;
using MQTTnet.Server;
using NodaTime;
using Xunit;

namespace DorriBex.Device.Zdu.Tests;

public sealed class Cloud : IDisposable
{
    readonly HttpListener _listener = new();
    public readonly string Host = $"http://127.0.0.1:{FreePort()}";
    public readonly ConcurrentQueue<string> Paths = new();
    /// <summary>The reply to a path (null: 404), its text signed by Sign.</summary>
    public Func<string, object> Answer = _ => null;
    public Func<string, string> Sign;

    public Cloud()
    {
        _listener.Prefixes.Add(Host + "/");
        _listener.Start();
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                var reply = Answer(context.Request.Url.AbsolutePath);
                Paths.Enqueue(context.Request.Url.AbsolutePath);
                if (reply == null) context.Response.StatusCode = 404;
                else
                {
                    var text = new CustomSerialization().SerializeObject(reply);
                    context.Response.Headers["X-Signature"] = Sign(text);
                    await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(text));
                }
                context.Response.Close();
            }
        });
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose() => _listener.Close();
}

/// <summary>The unit provisioned for Unit.Cloud and a hub, connected; unprovisioned again afterwards.</summary>
public sealed class Connected : IDisposable
{
    public readonly Unit Unit;
    readonly MqttServer _hub;
    public readonly ConcurrentQueue<string> Received = new();

    public Connected(Unit unit)
    {
        Unit = unit;
        var port = Cloud.FreePort();
        _hub = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder().WithDefaultEndpoint()
            .WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(port).Build());
        var subscribed = new TaskCompletionSource();
        _hub.ClientSubscribedTopicAsync += _ => { subscribed.TrySetResult(); return Task.CompletedTask; };
        _hub.InterceptingPublishAsync += e => { Received.Enqueue(e.ApplicationMessage.ConvertPayloadToString()); return Task.CompletedTask; };
        _hub.StartAsync().GetAwaiter().GetResult();

        var rsa = unit.Get<IRsaKeyProvider>();
        var signer = unit.Get<IShaRsaSigningProvider>();
        rsa.KeyPairCreate(1024, out var hostKey, out _);
        rsa.KeyPairCreate(1024, out var serverKey, out var serverPublic);
        using var scope = unit.Services.CreateScope();
        var obfuscation = scope.ServiceProvider.GetRequiredService<IApplicationObfusticationProvider>();
        unit.Cloud.Sign = text => Convert.ToBase64String(obfuscation.Obfusticate(signer.Sign(text, serverKey)));
        var config = scope.ServiceProvider.GetRequiredService<IProvisioningConfig>();
        (config.HostPrivateKey, config.ServerPublicKey) = (hostKey, serverPublic);
        config.IotConnection = $"HostName=127.0.0.1:{port};DeviceId=zdu;SharedAccessKey={Convert.ToBase64String(new byte[32])};UseTls=false";

        // IotProvider checks its connection every 10 s; connecting runs the three syncs (answered 404).
        Assert.True(subscribed.Task.Wait(TimeSpan.FromSeconds(25)));
        Assert.True(SpinWait.SpinUntil(() => unit.Cloud.Paths.Count(x => x.Contains("/Sync/")) >= 3, 5000));
        Thread.Sleep(500);
    }

    public void Send(string objectType) => _hub.InjectApplicationMessage(new InjectedMqttApplicationMessage(
        new MqttApplicationMessageBuilder().WithTopic("devices/zdu/messages/devicebound/ObjectType=" + objectType)
            .WithPayload("{}").WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce).Build()) { SenderClientId = "hub" }).GetAwaiter().GetResult();

    public IEnumerable<EventBusObject> Events() => Received.Where(x => x.Contains("\"Zdu.EventsBO\""))
        .SelectMany(x => new CustomSerialization().DeserializeObject<EventsBusObject>(x).Items);

    public void Dispose()
    {
        using (var scope = Unit.Services.CreateScope())
        {
            var config = scope.ServiceProvider.GetRequiredService<IProvisioningConfig>();
            (config.HostPrivateKey, config.ServerPublicKey, config.IotConnection) = (null, null, "");
        }
        Unit.Get<IIotProvider>().Stop();
        _hub.Dispose();
    }
}

[Collection("unit")]
public class CloudJobTests(Connected cloud) : IClassFixture<Connected>
{
    private Unit unit => cloud.Unit;

    [Fact]
    public void DataChanged_SlowMediumFastSyncs_FillTheListsAndSettings()
    {
        var now = SystemClock.Instance.GetCurrentInstant();
        var settingLevel = unit.Get<IDBSyncRepository>().SyncLevel_GetLongFor("Setting") + 1;
        unit.Cloud.Answer = path => path switch
        {
            "/api/V3/Door/Sync/Slow" => new SlowSyncV3ResponseMessage
            {
                Provisioned = true,
                Settings = [new(ZduSettingEnum.MonitoringColumnTimeout, 9L, settingLevel)],
                Access = [new() { DorriBexId = 81, SyncLevel = 1 }],
                AccessDeny = [new() { DorriBexId = 82, SyncLevel = 1 }],
                PresenceSettings = [new() { DorriBexId = 83, PresenceSetting = ZduUserPresenceTypeEnum.Disabled, SyncLevel = 1 }],
            },
            "/api/V3/Door/Sync/Medium" => new MediumSyncV3ResponseMessage
            {
                Provisioned = true,
                AccessTemporary = [new() { DorriBexId = 84, Guid = Guid.NewGuid(), InstantFrom = now - Duration.FromHours(1), InstantTo = now + Duration.FromHours(1), SyncLevel = 1 }],
            },
            "/api/V3/Door/Sync/Fast" => new FastSyncV3ResponseMessage
            {
                Provisioned = true,
                Presences = [new() { DorriBexId = 85, Presence = ZduUserPresenceEnum.Present, Instant = now, SyncLevel = 1 }],
            },
            _ => null,
        };

        cloud.Send("Zdu.SlowDataChgBO");
        cloud.Send("Zdu.MedDataChgBO");
        cloud.Send("Zdu.FastDataChgBO");

        var repo = unit.Repo;
        Assert.True(SpinWait.SpinUntil(() => repo.UserPresenceSetting_Get(83) != null && repo.UserTemporaryAccess_GetBy_DorriBexId(84, now) != null
            && repo.UserState_GetBy_DorriBexId(85)?.Presence == ZduUserPresenceEnum.Present, 10000));
        Assert.NotNull(repo.UserAccessAllow_GetBy_DorriBexId(81));
        Assert.NotNull(repo.UserAccessDeny_GetBy_DorriBexId(82));
        Assert.Equal(9, unit.Get<ISettingsRepository>().MonitoringColumnTimeoutSec);
    }

    [Fact]
    public void OpenDoor_FromTheCloud_PulsesTheRelay_AndItsEventGoesUpAtOnce()
    {
        unit.Door(ZduDoorAccessTypeEnum.AllowDeny);
        var pulses = unit.Board.Pulses.Count;

        cloud.Send("Zdu.OpenDoorBO");

        // At once: well before the IoT provider's sender wakes by itself (every 60 s).
        Assert.True(SpinWait.SpinUntil(() => cloud.Events().Any(x => x.EventType == ZduEventEnum.ManualOpen), 10000));
        Assert.Equal([(1, 500)], unit.Board.Pulses.Skip(pulses));
    }
}
