/*
 * Adds setting-level bookkeeping to the generic sync. Each request carries the stored sync level
 * for the Setting key, and syncing runs only while the device is provisioned. InitialiseBase
 * subscribes SyncAsync to the IoT-connected, settings-requested, provisioned and app-running
 * topics. It also resets the stored level to 0 on an app-version change or deprovisioning, so the
 * next request starts from level zero. Repository access happens in short-lived scopes created for
 * each call.
 */
using Microsoft.Extensions.Logging;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.Common.DeviceLib.Services.Base
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public abstract class SettingSyncServiceBase<I, Req, Res> : SyncServiceBase<I, Req, Res>
        where Req : DeviceSyncRequestMessageBase, new()
        where Res : DeviceSyncResponseMessageBase
    {
        private readonly ILogger _logger;
        protected readonly IServiceProvider _serviceProvider;
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly IScopedTopicSubscriber _topicSubscriber;

        /// <summary>
        /// Same default key as SettingsProcessServiceBase, which writes the level this class reads.
        /// </summary>
        protected virtual string SyncLevelKey_Setting { get => "Setting"; }

        protected SettingSyncServiceBase(IServiceProvider serviceProvider, ILogger logger) : base(serviceProvider, logger)
        {
            _logger = logger;
            _serviceProvider = serviceProvider;
            _provisioningConfig = _serviceProvider.GetRequiredService<IProvisioningConfig>();
            _topicSubscriber = _serviceProvider.GetRequiredService<IScopedTopicSubscriber>();
        }

        protected void InitialiseBase()
        {
            _topicSubscriber.Subscribe<I, AppVersionChangedTopic>(SettingSync_Reset);
            _topicSubscriber.Subscribe<I, DeProvisionedTopic>(SettingSync_Reset);
            _topicSubscriber.Subscribe<I, IotConnectedTopic>(SyncAsync);
            _topicSubscriber.Subscribe<I, SettingSyncRequestedTopic>(SyncAsync);
            _topicSubscriber.Subscribe<I, ProvisionedTopic>(SyncAsync);
            _topicSubscriber.Subscribe<I, AppRunningTopic>(SyncAsync);
        }

        protected virtual bool SettingSync_Reset()
        {
            // Writing "0" makes the next Request_Fill send level 0.
            using var scope = _serviceProvider.CreateScope();
            var syncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();
            syncRepository.SyncLevel_Update(SyncLevelKey_Setting, "0");

            return true;
        }

        protected override bool SyncEnabled
        {
            get
            {
                // SyncAsync checks this before anything else, so an unprovisioned device sends no
                // setting sync.
                if (!_provisioningConfig.IsProvisioned)
                    return false;

                return true;
            }
        }

        protected override bool Request_Fill(Req request)
        {
            using var scope = _serviceProvider.CreateScope();
            var syncRepository = scope.ServiceProvider.GetRequiredService<IDBSyncRepository>();

            // Read fresh from the repository on every request, so levels written by the settings
            // processor apply to the next sync.
            request.SyncLevel = syncRepository.SyncLevel_GetLongFor(SyncLevelKey_Setting);

            return true;
        }
    }
}
