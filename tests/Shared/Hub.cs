// Linked into the device test projects: the IoT hub, an MQTT broker on a free 127.0.0.1 port speaking
// the device client's contract (stubs/Microsoft.Azure.Devices.Client/DeviceClient.cs). It records what
// devices send and how they acknowledge the messages Send hands them.
using System.Collections.Concurrent;
using System.Net;
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Protocol;
using MQTTnet.Server;

namespace DorriBex.Tests.Shared;

public sealed class Hub : IDisposable
{
    readonly MqttServer _server;
    readonly int _port = Cloud.FreePort();
    /// <summary>
    /// Completes on the first topic subscription from any client; later ones leave it unchanged.
    /// Async continuations keep awaiting test code off the server's event handler.
    /// </summary>
    public readonly TaskCompletionSource Subscribed = new(TaskCreationOptions.RunContinuationsAsynchronously);
    public readonly ConcurrentQueue<MqttPubAckReasonCode> Acks = new();
    public readonly ConcurrentQueue<string> Received = new();

    public Hub()
    {
        _server = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder().WithDefaultEndpoint()
            .WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(_port).Build());
        _server.ClientSubscribedTopicAsync += _ => { Subscribed.TrySetResult(); return Task.CompletedTask; };
        // Holds the PUBACK reason code for each message a device acknowledges.
        _server.ClientAcknowledgedPublishPacketAsync += e => { Acks.Enqueue(((MqttPubAckPacket)e.AcknowledgePacket).ReasonCode); return Task.CompletedTask; };
        _server.InterceptingPublishAsync += e => { Received.Enqueue(e.ApplicationMessage.ConvertPayloadToString()); return Task.CompletedTask; };
        _server.StartAsync().GetAwaiter().GetResult();
    }

    /// <summary>
    /// The port goes inside HostName, and TLS is off to match the plain loopback endpoint.
    /// </summary>
    public string ConnectionString(string deviceId) =>
        $"HostName=127.0.0.1:{_port};DeviceId={deviceId};SharedAccessKey={Convert.ToBase64String(new byte[32])};UseTls=false";

    /// <summary>
    /// Sent on the device-bound topic with an escaped ObjectType property. QoS AtLeastOnce makes
    /// the device answer with a PUBACK, which shows up in Acks.
    /// </summary>
    public Task Send(string deviceId, string objectType, string body) => _server.InjectApplicationMessage(new InjectedMqttApplicationMessage(
        new MqttApplicationMessageBuilder().WithTopic($"devices/{deviceId}/messages/devicebound/ObjectType=" + Uri.EscapeDataString(objectType))
            .WithPayload(body).WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce).Build()) { SenderClientId = "hub" });

    public void Dispose() => _server.Dispose();
}
