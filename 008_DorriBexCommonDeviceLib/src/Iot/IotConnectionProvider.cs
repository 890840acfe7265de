using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Azure.Devices.Client;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Enumerations;

namespace DorriBex.Common.IotLib
{
	/// <summary>
	/// One IoT hub connection for IotProvider: Start opens it, each ReceiveMessagesAsync handles one
	/// cloud-to-device message (or, while the connection is lost, reopens it every 5 seconds), Stop
	/// closes it for good. It never throws out of Start or ReceiveMessagesAsync, so the receiver loop
	/// only ends when the token is cancelled. Kept in 008 because it answers 008's MessageProcessResponse.
	/// The logger is set only for detailed logging. The proxy is not used: the client speaks MQTT over
	/// TCP, which a web proxy does not carry.
	/// </summary>
	public class IotConnectionProvider
	{
		private readonly DeviceClient _client;
		private readonly Func<Message, Task<MessageProcessResponse>> _onMessage;
		private readonly CancellationToken _cancellationToken;
		private ILogger _logger;

		public IotConnectionProvider(ILogger logger, string connectionString, IWebProxy webProxy, Action onConnected,
			Action<ConnectionStatusChangeReason> onDisconnected, Func<Message, Task<MessageProcessResponse>> onMessage, CancellationToken cancellationToken)
		{
			_logger = logger;
			_onMessage = onMessage;
			_cancellationToken = cancellationToken;
			_client = DeviceClient.CreateFromConnectionString(connectionString);
			_client.SetConnectionStatusChangesHandler((status, reason) =>
			{
				_logger?.LogInformation("IotConnection {Status} {Reason}", status, reason);
				if (status == ConnectionStatus.Connected) onConnected();
				else onDisconnected(reason);
			});
		}

		public void Logger_Set(ILogger logger)
		{
			_logger = logger;
		}

		public Task Start()
		{
			return Open();
		}

		public async Task ReceiveMessagesAsync()
		{
			try
			{
				if (!_client.IsConnected)
				{
					await Task.Delay(5000, _cancellationToken);
					await Open();
					return;
				}

				using var message = await _client.ReceiveAsync(TimeSpan.FromSeconds(30), _cancellationToken);
				if (message == null) return;

				MessageProcessResponse response;
				try
				{
					response = await _onMessage(message);
				}
				catch (Exception ex)
				{
					_logger?.LogError(ex, "IotConnection message processing failed");
					response = MessageProcessResponse.Reject;
				}
				_logger?.LogDebug("IotConnection message {Response}", response);

				if (response == MessageProcessResponse.Complete) await _client.CompleteAsync(message);
				else if (response == MessageProcessResponse.Abandon) await _client.AbandonAsync(message);
				else await _client.RejectAsync(message);
			}
			catch (Exception ex)
			{
				// Once Stop has cancelled the token the receiver loop ends; other failures are retried.
				if (!_cancellationToken.IsCancellationRequested) _logger?.LogError(ex, "IotConnection receive failed");
			}
		}

		public Task SendMessagesAsync(Message message)
		{
			return _client.SendEventAsync(message, _cancellationToken);
		}

		public void Stop()
		{
			try
			{
				_client.CloseAsync().GetAwaiter().GetResult();
			}
			catch (Exception ex)
			{
				_logger?.LogError(ex, "IotConnection close failed");
			}
			_client.Dispose();
		}

		private async Task Open()
		{
			try
			{
				await _client.OpenAsync(_cancellationToken);
			}
			catch (Exception ex)
			{
				_logger?.LogWarning(ex, "IotConnection open failed");
			}
		}
	}
}
