/*
 * Provisions the device with its server. When no server public key is stored, it sends the host
 * hash and its own public key, derived from the stored private key, to the API, then stores the
 * returned server key and IoT connection. Attempts start from the AppRunning topic and from a
 * static 30-second timer whose ticks resolve the service in a fresh scope, so the timer, the scope
 * factory and the busy flag are static and shared by every instance. A DeProvisioned topic clears
 * the server key, so the next attempt provisions again. Initialise (instance) or InitialiseBase
 * (static) subscribes the topics and starts the timer.
 */
using Microsoft.Extensions.Logging;
using PipeMethodCalls.NetJson;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.EncryptionLib.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services.Base
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public abstract class ProvisioningServiceBase : IProvisioningService, IInitialisableService
    {
        /// <summary>
        /// Static so the timer outlives the scope that created it; each first Initialise on a new
        /// instance replaces it with another timer, disposing the one before.
        /// </summary>
        private static System.Timers.Timer? _pollTimer = null;
        /// <summary>
        /// Process-wide busy flag, read and written only under _syncLock, so at most one
        /// Provisioning_Do runs at a time across all instances.
        /// </summary>
        private static bool _isSyncing = false;
        private static readonly object _syncLock = new();
        /// <summary>
        /// Guards the check-and-clear of the server key in OnDeProvisioned.
        /// </summary>
        private static readonly object _deprovisionLock = new();
        /// <summary>
        /// Captured from the first instance constructed and used by PollTimerElapsed, which has no
        /// instance to resolve services from.
        /// </summary>
        private static IServiceScopeFactory? _serviceScopeFactory = null;

        private readonly ILogger _logger;
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly IAPIServiceBase _apiService;
        private readonly IRsaKeyProvider _rsaKeyProvider;
        private readonly IScopedTopicSubscriber _scopedTopicSubscriber;
        private readonly IApplicationObfusticationProvider _appObfusticationProvider;
        private readonly ITopicPublisher _topicPublisher;

        /// <summary>
        /// Copied into the provisioning request's Iot field.
        /// </summary>
        protected abstract bool UseIot { get; }

        /// <summary>
        /// Per-instance guard: a second Initialise on the same instance does nothing, but a new
        /// instance starts its own timer and subscriptions.
        /// </summary>
        bool _initialised = false;

        protected ProvisioningServiceBase(IServiceProvider serviceProvider, ILogger logger)
        {
            _logger = logger;

            _provisioningConfig = serviceProvider.GetRequiredService<IProvisioningConfig>();
            _apiService = serviceProvider.GetRequiredService<IAPIServiceBase>();
            _rsaKeyProvider = serviceProvider.GetRequiredService<IRsaKeyProvider>();
            _scopedTopicSubscriber = serviceProvider.GetRequiredService<IScopedTopicSubscriber>();
            _appObfusticationProvider = serviceProvider.GetRequiredService<IApplicationObfusticationProvider>();
            _topicPublisher = serviceProvider.GetRequiredService<ITopicPublisher>();
            
            if (_serviceScopeFactory == null)
                _serviceScopeFactory = serviceProvider.GetRequiredService<IServiceScopeFactory>();
        }

        public virtual void Initialise()
        {
            if (_initialised)
                return;
            _initialised = true;
            _pollTimer?.Dispose();
            // Fires every 30 000 ms and keeps running after each tick; Poll_Do disables it while a
            // sync is in progress.
            _pollTimer = new System.Timers.Timer() { Interval = 30 * 1000, AutoReset = true, Enabled = true };

            _scopedTopicSubscriber.Subscribe<IProvisioningService, DeProvisionedTopic>(OnDeProvisioned);
            _scopedTopicSubscriber.Subscribe<IProvisioningService, ProvisionedTopic>(OnProvisioned);
            _scopedTopicSubscriber.Subscribe<IProvisioningService, AppRunningTopic>(Sync_Do);

            _pollTimer.Elapsed += PollTimerElapsed;

            _logger.LogDebug("ProvisioningSyncService Initialised");
        }

        /// <summary>
        /// Initialise for a service with a static Initialise: the topics go to the TImpl resolved for I.
        /// </summary>
        protected static void InitialiseBase<TImpl, I>(IScopedTopicSubscriber scopedTopicSubscriber, ILogger logger) where TImpl : ProvisioningServiceBase
        {
            _pollTimer?.Dispose();
            _pollTimer = new System.Timers.Timer() { Interval = 30 * 1000, AutoReset = true, Enabled = true };

            scopedTopicSubscriber.Subscribe<TImpl, I, DeProvisionedTopic>(x => x.OnDeProvisioned)
                .Subscribe<TImpl, I, ProvisionedTopic>(x => x.OnProvisioned)
                .Subscribe<TImpl, I, AppRunningTopic>(x => x.Sync_Do);

            _pollTimer.Elapsed += PollTimerElapsed;

            logger.LogDebug("ProvisioningSyncService Initialised");
        }

        /// <summary>
        /// Each tick resolves a fresh scope and correlation context so the poll runs with its own
        /// scoped dependencies and log correlation; both last until the poll has finished.
        /// </summary>
        static async void PollTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            using var scope = _serviceScopeFactory.CreateScope();
            using var cs = scope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(scope.ServiceProvider.GetRequiredService<ICorrelationContext>());
            // Resolves the service for this scope and casts it to the base; if the registered
            // implementation is not a ProvisioningServiceBase, the tick completes without polling.
            await ((scope.ServiceProvider.GetRequiredService<IProvisioningService>() as ProvisioningServiceBase)?.Poll_Do() ?? Task.CompletedTask);
        }

        Task Poll_Do()
        {
            // Stops ticks while this poll runs, so a slow provisioning call is not overlapped by
            // the next tick.
            if (_pollTimer != null)
                _pollTimer.Enabled = false;
            // The first continuation runs only if Sync_Do is cancelled; otherwise it is itself
            // cancelled. The second, unconditional continuation runs either way, so the timer is
            // re-enabled once Sync_Do ends, whether it succeeded, faulted or was cancelled.
            return Sync_Do()
             .ContinueWith(_ =>
             {
                 if (_pollTimer != null)
                     return _pollTimer.Enabled = true;
                 return false;
             }, TaskContinuationOptions.OnlyOnCanceled)
             .ContinueWith(_ =>
             {
                 if (_pollTimer != null)
                     return _pollTimer.Enabled = true;
                 return false;
             });

        }

        /// <summary>
        /// Returns true whether or not provisioning ran or succeeded. It calls Provisioning_Do only
        /// while no server public key is stored, so once provisioned each poll does nothing.
        /// </summary>
        private async Task<bool> Sync_Do()
        {
            if (_provisioningConfig.ServerPublicKey == null)
            {
                await Provisioning_Do();
            }
            return true;
        }

        private async Task<bool> Provisioning_Do()
        {
            // Check-and-set under the lock: a concurrent caller sees the flag and returns false
            // instead of sending a second request.
            lock (_syncLock)
            {
                if (_isSyncing)
                    return false;

                _isSyncing = true;
            }

            try
            {
                var request = new ProvisioningRequestMessage();

                var privateKey = _provisioningConfig.HostPrivateKey;

                // With no host key there is nothing to send; the finally block still clears the
                // busy flag.
                if (privateKey == null)
                    return false;

                request.HostHash = _provisioningConfig.HostHash;

                // The public key sent is derived from the stored private key, converted to bytes,
                // passed through Obfusticate and base64-encoded.
                var publicKey = _rsaKeyProvider.PublicKeyFromPrivateKey(privateKey);
                var publicKeyBytes = _rsaKeyProvider.PublicKeyToBytes(publicKey);
                var publicKeyObfusticated = _appObfusticationProvider.Obfusticate(publicKeyBytes);
                request.PublicKey = Convert.ToBase64String(publicKeyObfusticated);

                request.Iot = UseIot;

                var result = await _apiService.Provision(request);

                // A successful call without a non-empty PublicKey leaves the device unprovisioned
                // and returns false, so the next poll tries again.
                if (result.IsSuccessful)
                {
                    if (!string.IsNullOrEmpty(result.Response?.PublicKey))
                    {
                        var serverPublicKeyObfusticated = Convert.FromBase64String(result.Response.PublicKey);
                        // The same Obfusticate call is applied to the decoded server bytes before
                        // they are read back as a key.
                        var serverPublicKey = _appObfusticationProvider.Obfusticate(serverPublicKeyObfusticated);
                        _provisioningConfig.ServerPublicKey = _rsaKeyProvider.PublicKeyFromBytes(serverPublicKey);
                        _provisioningConfig.IotConnection = result.Response.IotConnection;
                        _logger.LogError("Provisioned");
                        if (_provisioningConfig.ProvisionedForIot)
                            _logger.LogDebug("IotConnection: {IotConnection}", _provisioningConfig.IotConnectionMasked);
                        // Published only after the key and connection are stored, so subscribers
                        // see the updated config.
                        _topicPublisher.Publish(new ProvisionedTopic());

                        return true;
                    }
                }
            }
            catch(Exception ex) 
            {
                // Errors are logged and swallowed; the method returns false and the next poll
                // retries.
                _logger.LogError(ex, "Error Provisioning");
            }
            finally
            {
                lock (_syncLock)
                {
                    _isSyncing = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Clearing the server key makes the next Sync_Do (timer tick or AppRunning) run
        /// Provisioning_Do again; the null check keeps repeated DeProvisioned topics from logging
        /// more than once.
        /// </summary>
        private bool OnDeProvisioned()
        {
            lock (_deprovisionLock)
            {
                if (_provisioningConfig.ServerPublicKey != null)
                {
                    _provisioningConfig.ServerPublicKey = null;
                    _logger.LogError("DeProvisioned");
                }
            }

            return true;
        }

        private bool OnProvisioned()
        {
            _logger.LogError("Provisioned");

            return true;
        }

    }
}
