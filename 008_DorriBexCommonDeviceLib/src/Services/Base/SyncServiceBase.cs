using Microsoft.Extensions.Logging;
using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using NodaTime;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services.Base
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public abstract class SyncServiceBase<I, Req, Res>
                        where Req : DataPushRequestMessageBase, new()
                        where Res : DataPushResponseMessageBase
    {
        protected readonly IProvisioningConfig _provisioningConfig;
        private readonly IServiceProvider _serviceProvider;
        private readonly ILogger _logger;
        private readonly IVersionInfo _versionInfo;
        private readonly IClock _clock;
        private readonly IOSCommandServiceBase _commandService;

        private readonly ITopicPublisher _topicPublisher;

        /// <summary>
        /// Static in a generic class, so there is one flag per combination of I, Req and Res:
        /// different sync types can run together, but each only once at a time.
        /// </summary>
        private static bool _isSyncing = false;
        private static readonly object _syncLock = new();

        protected abstract Func<Req, Task<HttpCallResult<Res>>> ApiMethod { get; }
        protected abstract bool Request_Fill(Req request);
        protected abstract bool Response_Process(Res response);
        protected abstract bool SyncEnabled { get; }

        protected SyncServiceBase(IServiceProvider serviceProvider, ILogger logger)
        {
            _serviceProvider = serviceProvider;
            _logger = logger;

            _provisioningConfig = _serviceProvider.GetRequiredService<IProvisioningConfig>();
            _versionInfo = _serviceProvider.GetRequiredService<IVersionInfo>();
            _clock = _serviceProvider.GetRequiredService<IClock>();
            _commandService = _serviceProvider.GetRequiredService<IOSCommandServiceBase>();
            _topicPublisher = _serviceProvider.GetRequiredService<ITopicPublisher>();
        }

        protected bool Sync()
        {
            // The scope is disposed in the continuation once the background sync finishes, not
            // when this method returns.
            _serviceProvider.CreateCorrelatedScopeSameId(out var scope);

            I service = (I)scope.ServiceProvider.GetRequiredService(typeof(I));

            Task.Run(async () => await ((SyncServiceBase<I, Req, Res>)(object)service).SyncAsync())
                .ContinueWith(_ =>
                {
                    scope.Dispose();
                });

            // Returns at once, before the sync has run, so the result says nothing about its
            // outcome.
            return true;
        }


        protected async Task<bool> SyncAsync()
        {
            if (!SyncEnabled)
                return false;

            // Concurrent calls return false without syncing; every return inside the try still
            // passes through the finally that clears the flag.
            lock (_syncLock)
            {
                if (_isSyncing)
                    return false;

                _isSyncing = true;
            }

            bool hasMore = false;
            try
            {
                var request = new Req();

                if (!Request_Fill(request))
                    return false;

                // Set after Request_Fill, so these values overwrite anything a subclass puts
                // there.
                request.Instant = _clock.GetCurrentInstant();
                request.DeviceVersionNumber = _versionInfo.AppVersionLong;

                var result = await this.ApiMethod(request);

                if (!result.IsSuccessful)
                {
                    // UnAuthorised publishes DeProvisionedTopic, which ProvisioningServiceBase
                    // handles by clearing the server key; any other failure is only logged.
                    if (result.Result == HttpCallResultEnum.UnAuthorised)
                    {
                        _logger.LogError("Sync not Successful - UnAuthorised");
                        _topicPublisher.Publish(new DeProvisionedTopic());
                    }
                    else
                        _logger.LogError("Sync not Successful");

                    return false;
                }

                if (result.Response == null)
                {
                    _logger.LogError("Sync Response Invalid");
                    return false;
                }

                // A reply saying the device is not provisioned clears the server key directly, so
                // the provisioning poll provisions again.
                if (!result.Response.Provisioned)
                {
                    _provisioningConfig.ServerPublicKey = null;
                    return false;
                }

                if (!Response_Process(result.Response))
                    return false;

                hasMore = result.Response.MoreData;

                // The server's time is passed to the OS command service when present.
                if(result.Response.Instant.HasValue)
                    _commandService.Time_Update(result.Response.Instant.Value);

            }
            catch (Exception ex)
            {
                // A caught exception leaves hasMore false, so the run ends in Data_Complete and
                // returns true.
                _logger.LogError(ex, "Error Syncing Data");
            }
            finally
            {
                lock (_syncLock)
                {
                    _isSyncing = false;
                }
            }

            // Runs after the finally has cleared the flag; otherwise the follow-up call would find
            // the sync busy and stop.
            if (hasMore)
            {
                Data_HasMore();

                _serviceProvider.CreateCorrelatedScopeSameId(out var scope);

                I service = (I)scope.ServiceProvider.GetRequiredService(typeof(I));

                Task.Run(async () =>
                {
                    // Waits 500 ms between pages; the task is not awaited, so this SyncAsync
                    // returns true before the follow-up runs.
                    await Task.Delay(500);
                    await ((SyncServiceBase<I, Req, Res>)(object)service).SyncAsync();
                })
                .ContinueWith(_ =>
                {
                    scope.Dispose();
                })
                .GetAwaiter();
            }
            else
            {
                Data_Complete();
            }

            return true;
        }

        /// <summary>
        /// Hooks called once per run: Data_HasMore before a follow-up is scheduled, Data_Complete
        /// when no more data is reported.
        /// </summary>
        protected virtual void Data_HasMore()
        {
        }

        protected virtual void Data_Complete()
        {
        }
    }
}
