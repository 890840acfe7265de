// Stand-in for the Microsoft.Azure.Devices.Client package (the IoT hub device client; NuGet does not
// serve it here): only what 008's IotProvider and IotConnectionProvider use, over MQTTnet. The cloud
// stand-in hosts the hub side with MQTTnet.Server and must match this wire contract:
// - Connection string `HostName=host[:port];DeviceId=id;SharedAccessKey=base64key[;UseTls=false]`
//   (keys case-insensitive). Port defaults to 8883; TLS unless UseTls=false (the local hub: plain TCP).
// - MQTT 5.0 (not IoT hub's 3.1.1: only a v5 PUBACK carries the reason code that tells reject and
//   abandon from complete), client id = DeviceId, username `{host}/{DeviceId}/?api-version=2021-04-12`
//   (host without port), password `SharedAccessSignature sr={sr}&sig={sig}&se={expiry}` where sr =
//   esc("{host}/devices/{DeviceId}"), expiry = unix seconds now + 3600, sig = esc(base64(HMACSHA256(
//   base64-decoded key, UTF-8 of sr + "\n" + expiry))); esc = percent-encoding (Uri.EscapeDataString).
//   The hub refuses a bad token with CONNACK BadUserNameOrPassword.
// - Device-to-cloud: publish QoS 1 on `devices/{DeviceId}/messages/events/{bag}`, bag = `k=v&k=v` of
//   the message properties, each key and value esc'd; payload = the body bytes. A PUBACK reason code
//   >= 0x80 fails the send.
// - Cloud-to-device: subscribe QoS 1 `devices/{DeviceId}/messages/devicebound/#`; the topic after
//   `devicebound/` is the property bag as above (%XX-decoded), the payload is the body. The device
//   answers each with a PUBACK: Complete 0x00 Success, Reject 0x80 UnspecifiedError, Abandon 0x83
//   ImplementationSpecificError (the hub may redeliver it later).
using System.Buffers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Channels;
using MQTTnet;
using MQTTnet.Formatter;
using MQTTnet.Protocol;

namespace Microsoft.Azure.Devices.Client
{
    public enum ConnectionStatus { Connected, Disconnected }

    public enum ConnectionStatusChangeReason { Connection_Ok, Bad_Credential, Communication_Error, Client_Close }

    public class Message : IDisposable
    {
        internal readonly byte[] Body;
        internal MqttApplicationMessageReceivedEventArgs Received;

        public Message(byte[] body)
        {
            Body = body;
            BodyStream = new MemoryStream(body, false);
        }

        public IDictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public Stream BodyStream { get; }

        public void Dispose() => BodyStream.Dispose();
    }

    public class DeviceClient : IDisposable
    {
        private readonly IMqttClient _mqtt = new MqttClientFactory().CreateMqttClient();
        private readonly Channel<Message> _received = Channel.CreateUnbounded<Message>();
        private readonly Dictionary<string, string> _settings;
        private readonly string _host, _deviceId;
        private readonly int _port;
        private Action<ConnectionStatus, ConnectionStatusChangeReason> _statusHandler;
        private CancellationTokenSource _connection = new CancellationTokenSource();
        private bool _closing;

        private DeviceClient(string connectionString)
        {
            _settings = connectionString.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
                .ToDictionary(p => p[0].Trim(), p => p.Length > 1 ? p[1].Trim() : "", StringComparer.OrdinalIgnoreCase);
            var hostName = _settings["HostName"].Split(':');
            _host = hostName[0];
            _port = hostName.Length > 1 ? int.Parse(hostName[1]) : 8883;
            _deviceId = _settings["DeviceId"];
            _mqtt.ApplicationMessageReceivedAsync += OnReceived;
            _mqtt.DisconnectedAsync += OnDisconnected;
        }

        public static DeviceClient CreateFromConnectionString(string connectionString) => new DeviceClient(connectionString);

        public bool IsConnected => _mqtt.IsConnected;

        public void SetConnectionStatusChangesHandler(Action<ConnectionStatus, ConnectionStatusChangeReason> handler) => _statusHandler = handler;

        public async Task OpenAsync(CancellationToken ct = default)
        {
            _closing = false;
            var expiry = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
            var sr = Uri.EscapeDataString($"{_host}/devices/{_deviceId}");
            using var hmac = new HMACSHA256(Convert.FromBase64String(_settings["SharedAccessKey"]));
            var sig = Uri.EscapeDataString(Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(sr + "\n" + expiry))));
            var options = new MqttClientOptionsBuilder()
                .WithTcpServer(_host, _port)
                .WithTlsOptions(o => o.UseTls(!_settings.TryGetValue("UseTls", out var tls) || !bool.TryParse(tls, out var useTls) || useTls))
                .WithProtocolVersion(MqttProtocolVersion.V500)
                .WithClientId(_deviceId)
                .WithCredentials($"{_host}/{_deviceId}/?api-version=2021-04-12", $"SharedAccessSignature sr={sr}&sig={sig}&se={expiry}")
                .Build();
            var result = await _mqtt.ConnectAsync(options, ct);
            if (result.ResultCode != MqttClientConnectResultCode.Success) throw new IOException($"Hub refused the connection: {result.ResultCode}");
            _connection = new CancellationTokenSource();
            await _mqtt.SubscribeAsync($"devices/{_deviceId}/messages/devicebound/#", MqttQualityOfServiceLevel.AtLeastOnce, ct);
            _statusHandler?.Invoke(ConnectionStatus.Connected, ConnectionStatusChangeReason.Connection_Ok);
        }

        public async Task CloseAsync()
        {
            _closing = true;
            if (_mqtt.IsConnected) await _mqtt.DisconnectAsync();
        }

        public async Task SendEventAsync(Message message, CancellationToken ct = default)
        {
            var bag = string.Join("&", message.Properties.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var result = await _mqtt.PublishBinaryAsync($"devices/{_deviceId}/messages/events/{bag}", message.Body, MqttQualityOfServiceLevel.AtLeastOnce, false, ct);
            if (!result.IsSuccess) throw new IOException($"Hub refused the event: {result.ReasonCode} {result.ReasonString}");
        }

        /// <summary>The next cloud-to-device message, or null when none comes within the timeout or the connection is lost.</summary>
        public async Task<Message> ReceiveAsync(TimeSpan timeout, CancellationToken ct = default)
        {
            using var wait = CancellationTokenSource.CreateLinkedTokenSource(ct, _connection.Token);
            wait.CancelAfter(timeout);
            try { return await _received.Reader.ReadAsync(wait.Token); }
            catch (OperationCanceledException) when (!ct.IsCancellationRequested) { return null; }
        }

        public Task CompleteAsync(Message message) => Acknowledge(message, MqttApplicationMessageReceivedReasonCode.Success);

        public Task RejectAsync(Message message) => Acknowledge(message, MqttApplicationMessageReceivedReasonCode.UnspecifiedError);

        public Task AbandonAsync(Message message) => Acknowledge(message, MqttApplicationMessageReceivedReasonCode.ImplementationSpecificError);

        private Task Acknowledge(Message message, MqttApplicationMessageReceivedReasonCode code)
        {
            message.Received.ReasonCode = code;
            return message.Received.AcknowledgeAsync(CancellationToken.None);
        }

        private Task OnReceived(MqttApplicationMessageReceivedEventArgs e)
        {
            e.AutoAcknowledge = false;
            var message = new Message(e.ApplicationMessage.Payload.ToArray()) { Received = e };
            var topic = e.ApplicationMessage.Topic;
            var bag = topic.Substring(Math.Min(topic.Length, $"devices/{_deviceId}/messages/devicebound/".Length));
            foreach (var pair in bag.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
                message.Properties[Uri.UnescapeDataString(pair[0])] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
            return _received.Writer.WriteAsync(message).AsTask();
        }

        private Task OnDisconnected(MqttClientDisconnectedEventArgs e)
        {
            if (!e.ClientWasConnected) return Task.CompletedTask;
            _connection.Cancel();
            var reason = _closing ? ConnectionStatusChangeReason.Client_Close
                : e.Reason == MqttClientDisconnectReason.NotAuthorized ? ConnectionStatusChangeReason.Bad_Credential
                : ConnectionStatusChangeReason.Communication_Error;
            _statusHandler?.Invoke(ConnectionStatus.Disconnected, reason);
            return Task.CompletedTask;
        }

        public void Dispose() => _mqtt.Dispose();
    }
}
