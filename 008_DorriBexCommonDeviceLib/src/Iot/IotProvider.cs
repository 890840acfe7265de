/*
 * Keeps a device connected to an IoT hub and routes messages in both directions. Initialise
 * registers the built-in command handlers and starts a 10-second timer. While the device is
 * provisioned for IoT, that timer builds an IotConnectionProvider and runs Receiver, which loops
 * on ReceiveMessagesAsync until cancelled. Each incoming message is matched by its ObjectType
 * property to a handler registered through Subscribe, deserialised, and run on a service resolved
 * from a per-message scope. Once connected, Sender publishes CloudSyncDataTopic whenever
 * HasNewData signals or a minute passes, and MessageSend serialises outgoing objects. Stop tears
 * the connection down, and a later timer tick rebuilds it after Receiver has exited.
 */
using Microsoft.Azure.Devices.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DorriBex.Common.Device.TransportLib;
using DorriBex.Common.Device.TransportLib.BusObjects;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Enumerations;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.IotLib;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using Constants = DorriBex.Common.Device.TransportLib.Constants;

namespace DorriBex.Common.DeviceLib.Iot
{
	[ServiceLifeTimeMustBe(ServiceLifetime.Singleton)]
	class IotProvider : IIotProvider
	{
		/// <summary>
		/// This flag is static, so every instance in the process shares it: only the first call to
		/// Initialise on any instance does work, and later calls return at once.
		/// </summary>
		private static bool _initialised;
		private readonly IProvisioningConfig _provisioningConfig;
		private readonly ICustomSerializationBinder _customSerialisationBinder;
		private readonly ICustomSerialization _customSerialisation;
		private readonly IEventServiceBase _eventService;
		private readonly IClock _clock;
		private readonly IServiceProvider _serviceProvider;
		private readonly IServiceScopeFactory _serviceScopeFactory;
		private readonly ILogger _logger;
		private readonly ITopicSubscriber _topicSubscriber;
		private readonly ITopicPublisher _topicPublisher;
		private readonly IProxyConfig _proxyConfig;
		/// <summary>
		/// The timer replaces this on each new connection, and Stop cancels it, which ends the
		/// Receiver loop.
		/// </summary>
		private CancellationTokenSource _iotCancellationTokenSource = null;
		/// <summary>
		/// This is null until a timer tick finds the device provisioned, and null again after Stop;
		/// MessageSend returns false while it is null.
		/// </summary>
		private IotConnectionProvider _iotConnectionProvider = null;
		/// <summary>
		/// Handler table keyed by Label. ProcessMessage takes the first entry whose Label equals a
		/// message's ObjectType property, and both Subscribe overloads keep labels unique.
		/// </summary>
		private readonly List<MessageDelegateInfo> _delegates = new List<MessageDelegateInfo>();
		private readonly SemaphoreSlim _deviceSendCS = new SemaphoreSlim(1);
		private bool _receiverRunning = false;
		/// <summary>
		/// Guards _receiverRunning between the timer thread, which decides whether to start
		/// Receiver, and Receiver itself, which claims and releases the flag.
		/// </summary>
		private readonly object _receiverRunningLock = new object();
		private bool _connectionOpen = false;
		private bool _detailedLogging = false;
		/// <summary>
		/// Starts signalled, so the first wait in Sender returns at once; because it is auto-reset,
		/// each Set wakes one wait and then clears.
		/// </summary>
		private readonly AutoResetEvent _newDataEvent = new AutoResetEvent(true);
		/// <summary>
		/// This is manual-reset, so once set it stays set and every later wait in Sender sees it
		/// until OnConnected resets it.
		/// </summary>
		private readonly ManualResetEvent _stopSenderEvent = new ManualResetEvent(false);
		private System.Timers.Timer _connectionCheckTimer = null;

		//Status
		private Instant? _lastMessageReceivedInstant = null;
		private string _lastMessageReceived = null;
		private Instant? _lastMessageSentInstant = null;
		private string _lastMessageSent = null;
		private string _lastMessageSentCorrelation = null;
		private Instant? _lastConnect = null;
		private Instant? _lastDisconnect = null;
		private int _connectCount = 0;
		private int _messageReceiveCount = 0;
		private int _messageSendCount = 0;
		private bool _senderRunning = false;
		private Instant? _lastNewData = null;

		private System.Net.IWebProxy _webProxy = null;

		public IotProvider
		(
			IProvisioningConfig provisioningConfig,
			ICustomSerializationBinder customSerializationBinder,
			ICustomSerialization customSerialization,
			ITopicSubscriber topicSubscriber,
			ITopicPublisher topicPublisher,
			IProxyConfig proxyConfig,
			IServiceProvider serviceProvider,
			IServiceScopeFactory serviceScopeFactory,
			IEventServiceBase eventService,
			IClock clock,
			ILogger logger
		)
		{
			_serviceProvider = serviceProvider;
			_serviceScopeFactory = serviceScopeFactory;
			_logger = logger;
			_provisioningConfig = provisioningConfig;
			_customSerialisationBinder = customSerializationBinder;
			_customSerialisation = customSerialization;
			_topicSubscriber = topicSubscriber;
			_topicPublisher = topicPublisher;
			_proxyConfig = proxyConfig;
			_eventService = eventService;
			_clock = clock;
		}

		public virtual void Initialise()
		{
			if (_initialised) return;
			_initialised = true;

			// An empty ProxyUri leaves _webProxy null, and that null is passed as-is to each
			// IotConnectionProvider.
			if (!String.IsNullOrEmpty(_proxyConfig.ProxyUri)) _webProxy = new System.Net.WebProxy(_proxyConfig.ProxyUri);

			_topicSubscriber.Subscribe<DeProvisionedTopic>(e => Stop());

			// Built-in handlers are registered against IIotProvider, so the three-type Subscribe
			// overload can replace them by label.
			Subscribe<IIotProvider, SettingsChangedBusObject>(ProcessSettingChanged);
			Subscribe<IIotProvider, RebootBusObject>(ProcessReboot);
			Subscribe<IIotProvider, StatusRequestBusObject>(ProcessStatusRequest);
			Subscribe<IIotProvider, DeProvisionBusObject>(ProcessDeProvision);

			// Fires every 10 s and repeats, so the connection is retried without any other caller;
			// see ConnectionCheckTimerElapsed.
			_connectionCheckTimer = new System.Timers.Timer() { Interval = 10000, AutoReset = true, Enabled = true };
			_connectionCheckTimer.Elapsed += ConnectionCheckTimerElapsed;
		}

		protected void OnConnected()
		{
			_lastConnect = _clock.GetCurrentInstant();
			_connectCount++;
			_connectionOpen = true;
			_topicPublisher.Publish(new IotConnectedTopic());
			// Reset before starting Sender: the stop event is manual-reset and stays set after a
			// disconnect or Stop, so without this the new Sender would exit on its first wait.
			_stopSenderEvent.Reset();
			Task.Run(Sender);
			// Forces one sync straight after connecting, even if no data arrived while offline.
			_newDataEvent.Set();
			_eventService.PublishDeferred();
		}

		protected void OnDisconnected(ConnectionStatusChangeReason reason)
		{
			_logger.LogInformation("CloudConnection Disconnected {Reason}", reason);
			_connectionOpen = false;
			_topicPublisher.Publish(new IotDisconnectedTopic());
			_stopSenderEvent.Set();
			_lastDisconnect = _clock.GetCurrentInstant();
		}

		public void HasNewData()
		{
			_lastNewData = _clock.GetCurrentInstant();
			_newDataEvent.Set();
		}

		protected void Sender()
		{
			_logger.LogDebug("CloudService Sender Started");

			// Index order matters: WaitAny returns 0 for new data, 1 for stop, and
			// WaitHandle.WaitTimeout after 60000 ms, and when both handles are set it returns the
			// lower index.
			WaitHandle[] waitHandles = new WaitHandle[2] { _newDataEvent, _stopSenderEvent };

			_senderRunning = true;
			bool stop = false;

			while (!stop)
			{
				var waitResult = WaitHandle.WaitAny(waitHandles, 60000);

				switch (waitResult)
				{
					// Only the stop event ends the loop.
					case 1://Abandon and stop
						stop = true;
						break;
					// This branch runs for new data and for the timeout, so a sync request goes
					// out at least once a minute while connected. For example, with no HasNewData
					// call for 60 s, WaitAny returns WaitTimeout and this branch runs.
					default://Wake up and send something
						try
						{
							// A fresh scope on each pass gives the publish its own correlation
							// context and scoped services.
							using (var scope = _serviceProvider.CreateScope())
							using (scope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(scope.ServiceProvider.GetRequiredService<ICorrelationContext>()))
							{
								scope.ServiceProvider.GetRequiredService<ITopicPublisher>().Publish(new CloudSyncDataTopic());
							}
						}
						catch (Exception ex)
						{
							// Errors are logged and the loop continues, so one failed sync does
							// not stop the sender.
							_logger.LogError(ex, "CloudService Exception");
						}
						break;
				}
			}

			_senderRunning = false;
			_logger.LogDebug("CloudService Sender Stopped");

		}

		public void Subscribe<I, T>(ProcessBusObject<T> callBack) where T : IotBusObjectBase
		{
			var label = _customSerialisationBinder.NameOfType(typeof(T));
			if (String.IsNullOrEmpty(label)) throw new Exception($"Type ({typeof(T)}) must be registered with the SerialisationBinder");

			if (_delegates.FirstOrDefault(x => x.Label == label) != null) throw new Exception("'" + label + "' callback has already been registered");

			using (var scope = _serviceScopeFactory.CreateScope())
			{
				if (!typeof(I).IsInterface)
				{
					throw new ArgumentException("I should be an interface");
				}
				if (!typeof(I).IsAssignableFrom(callBack.Method.DeclaringType))
				{
					//Make sure that the callback is in a class that derrives from the I interface
					throw new ArgumentException("callBack must be in a class derived from " + typeof(I).Name);
				}

				var info = scope.ServiceProvider.GetService<I>();
				if (info == null)
				{
					throw new ArgumentException("Unable create service from interface");
				}
				var method = info.GetType().GetMethod(callBack.Method.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, callBack.Method.GetParameters().Select(x => x.ParameterType).ToArray(), null);
				if (method == null)
				{
					throw new ArgumentException($"{info.GetType()} does not implement {callBack.Method.Name}");
				}
			}


			// Builds Func<DeclaringType, T, Task<MessageProcessResponse>>, so the callback becomes
			// an open instance delegate whose first parameter is the instance.
			Type delegateType = typeof(Func<,,>).MakeGenericType(callBack.Method.DeclaringType, typeof(T), typeof(Task<MessageProcessResponse>));

			// A null target binds no instance, so the object the callback was created on is
			// dropped. ProcessMessage instead passes the service resolved from each message's
			// scope as the first argument.
			Delegate callBackDynamic = Delegate.CreateDelegate(delegateType, null, callBack.Method);

			var dInfo = new MessageDelegateInfo()
			{
				Callback = callBackDynamic,
				MessageType = typeof(T),
				Interface = typeof(I),
				Label = label
			};

			_delegates.Add(dInfo);
		}

		public void Subscribe<TImpl, I, T>(Func<TImpl, ProcessBusObject<T>> handler) where T : IotBusObjectBase
		{
			var label = _customSerialisationBinder.NameOfType(typeof(T));
			if (String.IsNullOrEmpty(label)) throw new Exception($"Type ({typeof(T)}) must be registered with the SerialisationBinder");
			// Removes any built-in IIotProvider entry for this label first so it can be
			// overridden; a label held under any other interface still throws.
			_delegates.RemoveAll(x => x.Label == label && x.Interface == typeof(IIotProvider));
			if (_delegates.FirstOrDefault(x => x.Label == label) != null) throw new Exception("'" + label + "' callback has already been registered");

			// The wrapper takes the resolved service as TImpl, asks handler for the bound
			// callback, and invokes that callback with the message. TImpl must match what the
			// scope returns for I, or DynamicInvoke throws at dispatch.
			_delegates.Add(new MessageDelegateInfo { Callback = new Func<TImpl, T, Task<MessageProcessResponse>>((x, m) => handler(x)(m)), MessageType = typeof(T), Interface = typeof(I), Label = label });
		}

		public void DetailedLogging()
		{
			_detailedLogging = true;
			// Also passes the logger to a live connection; later connections pick it up from
			// _detailedLogging.
			_iotConnectionProvider?.Logger_Set(_logger);
		}

		private void ConnectionCheckTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Both flags are read on every tick, so a device that becomes provisioned connects
			// within about 10 s.
			if (_provisioningConfig.ProvisionedForIot && _provisioningConfig.IsProvisioned)
			{
				lock (_receiverRunningLock)
				{
					// A new token source and connection are built only when no Receiver holds the
					// flag; Receiver re-checks the flag itself, so a duplicate start returns at
					// once.
					if (!_receiverRunning)
					{
						_iotCancellationTokenSource = new CancellationTokenSource();
						_iotConnectionProvider = new IotConnectionProvider
						(
							_detailedLogging ? _logger : null,
							_provisioningConfig.IotConnection,
							_webProxy,
							OnConnected,
							OnDisconnected,
							MessageReceived,
							_iotCancellationTokenSource.Token
						);
						Task.Run(Receiver);
					}
				}
			}
		}

		private async Task Receiver()
		{
			lock (_receiverRunningLock)
			{
				// A second Receiver started before the first finishes returns here without
				// touching the connection.
				if (_receiverRunning)
				{
					return;
				}
				_receiverRunning = true;
			}

			if (_iotConnectionProvider != null)
			{
				await _iotConnectionProvider.Start();
			}

			_logger.LogDebug("CloudService Receiver Started");
			try
			{
				// The loop ends when either provisioning flag clears or the token is cancelled. If
				// the token source is null, !null is null and null == true is false, so the loop
				// does not run.
				while (_provisioningConfig.IsProvisioned && _provisioningConfig.ProvisionedForIot && !_iotCancellationTokenSource?.IsCancellationRequested == true)
				{
					if (_iotConnectionProvider == null)
					{
						// Stop can null the provider mid-loop, and this 5 s wait keeps the loop
						// from spinning until the cancellation check ends it.
						await Task.Delay(5000);
					}
					else
					{
						await _iotConnectionProvider.ReceiveMessagesAsync();
					}
				}
			}
			catch (TaskCanceledException)
			{
				_logger.LogError("IotProvider.Receiver task cancelled");
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "IotProvider.Receiver");
			}
			finally
			{
				// Cleared in finally so the next timer tick can start a new connection, whatever
				// ended the loop.
				lock (_receiverRunningLock)
				{
					_receiverRunning = false;
				}
			}
			_logger.LogDebug("CloudService Receiver Stopped");
		}

		private async Task<MessageProcessResponse> MessageReceived(Message m)
		{
			// Each message gets its own DI scope, so handlers, correlation context and logger are
			// per message.
			using (var scope = _serviceProvider.CreateScope())
			{
				var correlation = scope.ServiceProvider.GetRequiredService<ICorrelationContext>();
				if (m.Properties.TryGetValue(Constants.BusObjectProperties.Correlation, out string correlationId))
				{
					// A blank or missing correlation property leaves the scope's own Id unchanged.
					if (!String.IsNullOrWhiteSpace(correlationId)) correlation.Id_Set(correlationId);
				}
				using (scope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(correlation))
				{
					return await ProcessMessage(scope, m);
				}
			}
		}

		public void Reconnect()
		{
			Stop();
		}

		private async Task<MessageProcessResponse> ProcessMessage(IServiceScope scope, Message m)
		{
			// Messages with no ObjectType property, or with a label that has no handler, are
			// rejected before any status is recorded.
			if (!m.Properties.TryGetValue(Constants.BusObjectProperties.ObjectType, out string objectType)) return MessageProcessResponse.Reject;
			var delegateInfo = _delegates.FirstOrDefault(x => x.Label == objectType);
			if (delegateInfo == null) return MessageProcessResponse.Reject;

			// Status counts every message with a known label, including one whose body then fails
			// to deserialise.
			_lastMessageReceivedInstant = _clock.GetCurrentInstant();
			_lastMessageReceived = objectType;
			_messageReceiveCount++;

			string body;
			using (StreamReader reader = new StreamReader(m.BodyStream))
			{
				body = await reader.ReadToEndAsync();
			}

			// Deserialises to the registered MessageType, and a null result is rejected.
			var busObject = _customSerialisation.DeserializeObject(body, delegateInfo.MessageType);
			if (busObject == null) return MessageProcessResponse.Reject;

			// Resolved from the message scope and passed as the open delegate's first argument.
			var service = scope.ServiceProvider.GetService(delegateInfo.Interface);

			var result = await (Task<MessageProcessResponse>)delegateInfo.Callback.DynamicInvoke(service, busObject);

			return result;
		}

		/// <summary>
		/// Serialises busObject to ASCII bytes and tags it with its binder label and correlation
		/// Id. Returns false if building the message fails, if there is no connection, or if
		/// sending throws; status fields change only after a send completes.
		/// </summary>
		public async Task<Boolean> MessageSend(ICorrelationContext correlationContext, IotBusObjectBase busObject)
		{
			Message message;
			string label;
			try
			{
				var messageString = _customSerialisation.SerializeObject(busObject);
				message = new Message(System.Text.Encoding.ASCII.GetBytes(messageString));
				label = _customSerialisationBinder.NameOfType(busObject.GetType());
				message.Properties[IotLib.Constants.IotObjectProperties.ObjectType] = label;
				message.Properties[IotLib.Constants.IotObjectProperties.Correlation] = correlationContext.Id;
			}
			catch (Exception ex)
			{
				_logger.LogInformation(ex, "Message initialisation Failed");
				return false;
			}

			try
			{
				if (_iotConnectionProvider == null) return false;
				await _iotConnectionProvider.SendMessagesAsync(message);
				message.Dispose();
				_lastMessageSentInstant = _clock.GetCurrentInstant();
				_lastMessageSent = label;
				_lastMessageSentCorrelation = correlationContext.Id;
				_messageSendCount++;
			}
			catch (TaskCanceledException)
			{
				_logger.LogInformation("Message Send Failed - Task Cancelled");
				return false;
			}
			catch (Exception ex)
			{
				_logger.LogInformation(ex, "Message Send Failed");
				return false;
			}
			finally
			{
				_deviceSendCS.Release();
			}
			return true;
		}

		/// <summary>
		/// Sets the sender stop event, cancels the receive loop and drops the connection. With
		/// provisioning unchanged, the timer builds a new connection once Receiver has exited,
		/// which is all Reconnect relies on.
		/// </summary>
		public virtual void Stop()
		{
			_stopSenderEvent.Set();
			_iotCancellationTokenSource?.Cancel();
			_iotConnectionProvider?.Stop();
			_iotConnectionProvider = null;
		}

		/// <summary>
		/// Each built-in handler turns a cloud command into a local topic and reports Complete; the
		/// handlers are virtual and are registered in Initialise.
		/// </summary>
		protected virtual Task<MessageProcessResponse> ProcessReboot(RebootBusObject busObject)
		{
			_topicPublisher.Publish(new RebootTopic());
			return Task.FromResult(MessageProcessResponse.Complete);
		}

		protected virtual Task<MessageProcessResponse> ProcessStatusRequest(StatusRequestBusObject busObject)
		{
			_topicPublisher.Publish(new StatusRequestTopic());
			return Task.FromResult(MessageProcessResponse.Complete);
		}

		protected virtual Task<MessageProcessResponse> ProcessDeProvision(DeProvisionBusObject busObject)
		{
			// Initialise subscribed DeProvisionedTopic to Stop, so this command also tears the
			// connection down.
			_topicPublisher.Publish(new DeProvisionedTopic());
			return Task.FromResult(MessageProcessResponse.Complete);
		}

		protected virtual Task<MessageProcessResponse> ProcessSettingChanged(SettingsChangedBusObject busObject)
		{
			_topicPublisher.Publish(new SettingSyncRequestedTopic());
			return Task.FromResult(MessageProcessResponse.Complete);
		}

		/// <summary>
		/// Returns one "IotProvider.field = value" line per status field; unset instants and
		/// strings print as empty.
		/// </summary>
		public List<String> Dump()
		{
			var dump = new List<String>();
			dump.Add($"{nameof(IotProvider)}.{nameof(_connectionOpen)} = {_connectionOpen}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_receiverRunning)} = {_receiverRunning}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_senderRunning)} = {_senderRunning}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastNewData)} = {_lastNewData}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastConnect)} = {_lastConnect}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastDisconnect)} = {_lastDisconnect}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_connectCount)} = {_connectCount}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_messageReceiveCount)} = {_messageReceiveCount}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastMessageReceivedInstant)} = {_lastMessageReceivedInstant}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastMessageReceived)} = {_lastMessageReceived}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_messageSendCount)} = {_messageSendCount}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastMessageSentInstant)} = {_lastMessageSentInstant}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastMessageSent)} = {_lastMessageSent}");
			dump.Add($"{nameof(IotProvider)}.{nameof(_lastMessageSentCorrelation)} = {_lastMessageSentCorrelation}");
			return dump;
		}

		/// <summary>
		/// One entry of the handler table. Callback takes the resolved service and the bus object,
		/// MessageType drives deserialisation, Interface is resolved per message, and Label matches
		/// the ObjectType property.
		/// </summary>
		private class MessageDelegateInfo
		{
			public Delegate Callback { get; set; }
			public Type MessageType { get; set; }
			public Type Interface { get; set; }
			public String Label { get; set; } = "";
		}
	}
}
