// Part of the cloud stand-in (see Program.cs): the IoT hub, an MQTT 5 broker speaking the contract in
// the header of stubs/Microsoft.Azure.Devices.Client/DeviceClient.cs.
using System.Buffers;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using MQTTnet;
using MQTTnet.Formatter;
using MQTTnet.Packets;
using MQTTnet.Protocol;
using MQTTnet.Server;
using Newtonsoft.Json.Linq;
using DorriBex.Common.IotLib.Constants;

namespace DorriBex.Cloud;

/// <summary>
/// Runs an MQTTnet broker on the loopback address at the given port and shares the devices
/// dictionary with the HTTP side, locking it whenever it reads or changes a device. A client gets
/// in only when its id names a device provisioned here, it speaks MQTT 5, its user name starts with
/// the host and its id, and its password is a SAS token that has not expired and whose signature is
/// the HMAC-SHA256 of its resource and expiry under the device's IotKey. Device-to-cloud publishes
/// are logged, and at most the last 100 are kept on the device. Cloud-to-device messages are
/// injected with a fresh correlation, and their acknowledgements are logged by reason code.
/// </summary>
public class Hub(Dictionary<string, Device> devices, int port)
{
    private const string Host = "127.0.0.1";
    private MqttServer _server;

    public Task Start()
    {
        var options = new MqttServerOptionsBuilder().WithDefaultEndpoint().WithDefaultEndpointPort(port)
            .WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointBoundIPV6Address(IPAddress.None).Build();
        _server = new MqttServerFactory().CreateMqttServer(options);
        _server.ValidatingConnectionAsync += Validate;
        _server.ClientConnectedAsync += e => Log($"{e.ClientId} connected");
        _server.ClientDisconnectedAsync += e => Log($"{e.ClientId} disconnected ({e.ReasonCode})");
        _server.InterceptingPublishAsync += Received;
        _server.ClientAcknowledgedPublishPacketAsync += Acknowledged;
        return _server.StartAsync();
    }

    public Task Stop() => _server.StopAsync();

    public async Task<HashSet<string>> Connected() => (await _server.GetClientsAsync()).Select(c => c.Id).ToHashSet();

    /// <summary>Publishes a bus object to the device; its answer (complete, reject, abandon) shows in the log.</summary>
    public async Task<string> Send(string deviceId, string objectType, string body)
    {
        var correlation = Guid.NewGuid().ToString("N");
        var bag = $"{IotObjectProperties.ObjectType}={Uri.EscapeDataString(objectType)}&{IotObjectProperties.Correlation}={correlation}";
        var message = new MqttApplicationMessageBuilder().WithTopic($"devices/{deviceId}/messages/devicebound/{bag}")
            .WithPayload(Encoding.UTF8.GetBytes(body)).WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce).Build();
        await _server.InjectApplicationMessage(new InjectedMqttApplicationMessage(message) { SenderClientId = "cloud" });
        await Log($"{deviceId} <- {objectType} ({correlation}) {body}");
        return correlation;
    }

    /// <summary>Only a device this cloud provisioned, with a valid SAS token made from the key it was given.</summary>
    private Task Validate(ValidatingConnectionEventArgs e)
    {
        Device device;
        lock (devices) devices.TryGetValue(e.ClientId ?? "", out device);
        var token = (e.Password ?? "").Replace("SharedAccessSignature ", "").Split('&').Select(p => p.Split('=', 2))
            .Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
        bool valid = device != null && e.ProtocolVersion == MqttProtocolVersion.V500 && e.UserName?.StartsWith($"{Host}/{device.Id}/") == true
            && token.TryGetValue("sr", out var sr) && sr == Uri.EscapeDataString($"{Host}/devices/{device.Id}")
            && token.TryGetValue("se", out var se) && long.TryParse(se, out var expiry) && expiry > DateTimeOffset.UtcNow.ToUnixTimeSeconds()
            && token.TryGetValue("sig", out var sig)
            && Uri.UnescapeDataString(sig) == Convert.ToBase64String(HMACSHA256.HashData(Convert.FromBase64String(device.IotKey), Encoding.UTF8.GetBytes(sr + "\n" + se)));
        if (!valid)
        {
            e.ReasonCode = MqttConnectReasonCode.BadUserNameOrPassword;
            Log($"{e.ClientId} refused: {(device == null ? "not provisioned here (its next call to the cloud gets 401 and it provisions again)" : "bad token")}");
        }
        return Task.CompletedTask;
    }

    /// <summary>Device-to-cloud: `devices/{id}/messages/events/{bag}`; shown and kept with the device.</summary>
    private Task Received(InterceptingPublishEventArgs e)
    {
        var prefix = $"devices/{e.ClientId}/messages/events/";
        var topic = e.ApplicationMessage.Topic;
        if (!topic.StartsWith(prefix)) return Task.CompletedTask;
        var properties = Bag(topic.Substring(prefix.Length));
        var body = Encoding.UTF8.GetString(e.ApplicationMessage.Payload.ToArray());
        properties.TryGetValue(IotObjectProperties.ObjectType, out var objectType);
        properties.TryGetValue(IotObjectProperties.Correlation, out var correlation);
        object shown;
        try { shown = JToken.Parse(body); } catch { shown = body; }
        lock (devices)
        {
            if (devices.TryGetValue(e.ClientId, out var device))
            {
                device.LastSeen = DateTime.Now;
                device.Sent.Add(new { Time = DateTime.Now, ObjectType = objectType, Correlation = correlation, Body = shown });
                if (device.Sent.Count > 100) device.Sent.RemoveAt(0);
            }
        }
        Log($"{e.ClientId} -> {objectType} ({correlation}) {body}");
        return Task.CompletedTask;
    }

    private Task Acknowledged(ClientAcknowledgedPublishPacketEventArgs e)
    {
        if (e.AcknowledgePacket is MqttPubAckPacket ack && e.PublishPacket.Topic.Contains("/messages/devicebound/"))
        {
            var properties = Bag(e.PublishPacket.Topic.Substring(e.PublishPacket.Topic.IndexOf("/devicebound/") + 13));
            var answer = ack.ReasonCode switch
            {
                MqttPubAckReasonCode.Success => "completed",
                MqttPubAckReasonCode.ImplementationSpecificError => "abandoned",
                _ => "rejected",
            };
            Log($"{e.ClientId} {answer} {properties.GetValueOrDefault(IotObjectProperties.ObjectType)} ({properties.GetValueOrDefault(IotObjectProperties.Correlation)})");
        }
        return Task.CompletedTask;
    }

    private static Dictionary<string, string> Bag(string bag) => bag.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
        .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");

    private static Task Log(string text)
    {
        Program.Log("hub: " + text);
        return Task.CompletedTask;
    }
}
