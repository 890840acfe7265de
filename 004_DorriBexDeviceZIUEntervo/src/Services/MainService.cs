/*
 * Runs the device's main lifecycle on the calling thread. Run first checks the stored app version
 * against the configured one, saving the new version and publishing AppVersionChangedTopic when
 * they differ. It then creates an RSA host key if none is held and records the SSH fingerprint as
 * the host hash. OnStart publishes AppRunningTopic, subscribes LoadConfig to
 * SettingSyncCompletedTopic, tests the database connection and registers the maintenance cron job.
 * Run then polls the volatile _stop flag once a second until Stop sets it from another thread, and
 * then calls OnStop.
 */
using System;
using System.Net.Http;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Org.BouncyCastle.Crypto.Parameters;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Device.EntervoLib.DAL;
using DorriBex.Device.ZIU.Entervo.Cron;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    public class MainService : IMainService
    {
        /// <summary>
        /// Settings-table key holding the app version seen on the last start; comparing against it
        /// is how a changed version is detected.
        /// </summary>
        private const string _dbSetting_AppVersion_Key = "_APPVERSION_";

        /// <summary>
        /// Volatile so that when Stop sets this from another thread, the polling loop in Run sees
        /// the change rather than a cached value.
        /// </summary>
        private volatile bool _stop;

        private readonly ILogger _logger;
        private readonly IAppSettings _appSettings;
        private readonly IProvisioningConfig _provisioningConfig;
        private readonly IServiceProvider _serviceProvider;
        private readonly IRsaKeyProvider _rsaKeyProvider;
        private readonly IOSCommandService _osCommandService;
        private readonly ITopicPublisher _topicPublisher;
        private readonly ITopicSubscriber _topicSubscriber;
        private readonly ICronService _cronService;

        public MainService(IServiceProvider serviceProvider, ILogger logger, IAppSettings appSettings, IProvisioningConfig provisioningConfig, IRsaKeyProvider rsaKeyProvider, IOSCommandService osCommandService, ITopicPublisher topicPublisher, ITopicSubscriber topicSubscriber, ICronService cronService)
        {
            _serviceProvider = serviceProvider;
            _logger = logger;
            _appSettings = appSettings;
            _provisioningConfig = provisioningConfig;
            _rsaKeyProvider = rsaKeyProvider;
            _osCommandService = osCommandService;
            _topicPublisher = topicPublisher;
            _topicSubscriber = topicSubscriber;
            _cronService = cronService;
        }

        /// <summary>
        /// Blocks the caller until Stop is called. OnStop runs up to about one second later,
        /// because the loop only checks the flag between sleeps.
        /// </summary>
        public void Run()
        {
            InitialiseSettings();

            _logger.LogInformation("Running");

            _logger.LogInformation("CloudHost: {cloudHost}", _appSettings.CloudHost);
            _logger.LogInformation("SiteCode: {siteCode}", _appSettings.SiteCode);
            _logger.LogInformation("InterfaceCode: {interfaceCode}", _appSettings.InterfaceCode);
            _logger.LogInformation("Proxy: {proxy}", _appSettings.ProxyUri);
            _logger.LogInformation("Connection: {connection}", "Iot");

            OnStart();

            while (!_stop)
            {
                Thread.Sleep(1000);
            }

            OnStop();

            _logger.LogInformation("Terminating");
        }

        public void Stop()
        {
            _stop = true;
        }

        private void InitialiseSettings()
        {
            bool newAppVersion = false;
            string oldAppVersion;
            using (var scope = _serviceProvider.CreateScope())
            {
                var repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                // A missing setting reads as "", so on a first start with AppVersion "1.0" the
                // ordinal compare of "" and "1.0" is non-zero and counts as a version change.
                oldAppVersion = repository.Setting_Get(_dbSetting_AppVersion_Key, "");
                if (string.CompareOrdinal(oldAppVersion, _appSettings.AppVersion) != 0)
                {
                    newAppVersion = true;
                    _logger.LogDebug("AppVersion Changed from {oldAppVersion} to {appVersion}", oldAppVersion, _appSettings.AppVersion);
                }
            }

            if (newAppVersion)
            {
                // A second scope is used for the write; the read scope above has already been
                // disposed.
                using (var scope = _serviceProvider.CreateScope())
                {
                    var repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    // Storing the new version means the next start with the same version finds a
                    // match and skips this reset and the AppVersionChangedTopic publish.
                    repository.Setting_Set(_dbSetting_AppVersion_Key, _appSettings.AppVersion);

                    _topicPublisher.Publish(new AppVersionChangedTopic());
                }
                _logger.LogInformation("Settings Reset");
            }

            RsaPrivateCrtKeyParameters privateKey = default;
            // A key is generated only when none is held, so an existing host key is reused across
            // restarts. ServerPublicKey is cleared whenever a fresh host key is made.
            if (_provisioningConfig.HostPrivateKey is null)
            {
                _logger.LogDebug("Creating Keys, this will upto 2 minutes");
                _rsaKeyProvider.PrivateKeyCreate(out privateKey);
                _provisioningConfig.HostPrivateKey = privateKey;
                _provisioningConfig.ServerPublicKey = null;
                _logger.LogDebug("Creating Keys, completed");
            }
            // Unlike the key, the host hash is refreshed from the SSH fingerprint on every start.
            _provisioningConfig.HostHash = _osCommandService.SSH_Fingerprint();
            _logger.LogDebug("HostHash {hostHash}", _provisioningConfig.HostHash);
        }

        protected void OnStart()
        {
            _logger.LogDebug("MainService Started");

            if (_provisioningConfig.IsProvisioned)
            {
                _logger.LogInformation("Provisioned");
                if (_provisioningConfig.ProvisionedForIot)
                {
                    _logger.LogInformation("IotConnection: {iotConnection}", _provisioningConfig.IotConnectionMasked);
                }

            }
            else
            {
                _logger.LogInformation("Not Provisioned");
            }

            _topicPublisher.Publish(new AppRunningTopic());

            // Each completed settings sync calls LoadConfig, which republishes ConfigChangedTopic
            // and retests the database connection.
            _topicSubscriber.Subscribe<SettingSyncCompletedTopic>((x) => LoadConfig());

            ConnectionStringTest();

            // The maintenance job is registered under _maintenanceCronKey at the schedule in
            // MaintenanceCron from the app settings.
            _cronService.Register(_maintenanceCronKey, _appSettings.MaintenanceCron, new MaintenanceCron());
        }

        protected void OnStop()
        {
            _logger.LogInformation("MainService Stopped");
        }

        public void LoadConfig()
        {
            _logger.LogDebug("Loading Config");
            _topicPublisher.Publish(new ConfigChangedTopic());

            ConnectionStringTest();
        }

        /// <summary>
        /// The test is attempted only when the connection string is neither null nor empty;
        /// otherwise nothing happens. The unit of work comes from a scope that is disposed when the
        /// method returns.
        /// </summary>
        private void ConnectionStringTest()
        {
            using var scope = _serviceProvider.CreateScope();
            var _unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
            if (!string.IsNullOrEmpty(_serviceProvider.GetRequiredService<ISettingsRepository>().EntervoConnectionString))
            {
                _unitOfWork.ConnectionTest();
            }
        }

        /// <summary>
        /// The key passed to the cron service; a cron.Trigger pipe command with this text as its
        /// data asks for this job to run now.
        /// </summary>
        private const string _maintenanceCronKey = "MaintenanceCron";
    }
}
