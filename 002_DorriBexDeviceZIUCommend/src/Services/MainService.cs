/*
 * Runs the service's main lifecycle. Run first compares the stored app version with the running
 * one and makes sure a host private key and the host fingerprint exist. It then starts up and
 * blocks, polling a stop flag once a second, until Stop sets it; then it shuts down. Startup logs
 * the provisioning state, publishes that the app is running, and subscribes so each completed
 * setting sync reloads config. It also tests the Commend database connection when a connection
 * string is set and registers the maintenance cron job. Stop can be called from another thread.
 */
using System;
using Microsoft.Extensions.Logging;
using DorriBex.Device.ZIU.Commend.Interfaces;
using System.Threading;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Device.ZIU.Commend.DAL;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Device.ZIU.Commend.Cron;
using DorriBex.Device.ZIU.Commend.Commend.DAL;

namespace DorriBex.Device.ZIU.Commend.Services
{
	public class MainService : IMainService
	{
		/// <summary>
		/// Written by Stop on another thread and read by Run's wait loop; volatile makes each read
		/// see the latest write, so the loop can exit.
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

		/// <summary>
		/// Settings key under which the last-run app version is stored; a mismatch with the current
		/// version triggers the settings reset.
		/// </summary>
		private const string _dbSetting_AppVersion_Key = "_APPVERSION_";
		/// <summary>
		/// Key the maintenance job is registered under in the cron service.
		/// </summary>
		private const string _maintenanceCronKey = "MaintenanceCron";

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

		public void Run()
		{
			InitialiseSettings();
			_logger.LogInformation("Running");
			_logger.LogInformation("CloudHost: {cloudHost}", _appSettings.CloudHost);
			_logger.LogInformation("InterfaceCode: {interfaceCode}", _appSettings.InterfaceCode);

			_logger.LogInformation("Proxy: {proxy}", _appSettings.ProxyUri);
			_logger.LogInformation("Connection: {connection}", "Iot");
			OnStart();
			// Blocks the calling thread until Stop is called; the one-second sleep bounds how long
			// after Stop the loop takes to notice.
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

		void InitialiseSettings()
		{
			var resetSettings = false;

			// The stored version is read in its own short-lived scope, so that repository is
			// disposed before the reset step opens a fresh one.
			using (var scope = _serviceProvider.CreateScope())
			{
				var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				var savedAppVersion = dbRepository.Setting_Get(_dbSetting_AppVersion_Key, null);

				// Ordinal comparison: on a first run nothing is stored, so a null saved version
				// differs from any non-null AppVersion and counts as a change.
				if (string.CompareOrdinal(savedAppVersion, _appSettings.AppVersion) != 0)
				{
					resetSettings = true;
					_logger.LogDebug("AppVersion Changed from {oldAppVersion} to {appVersion}", savedAppVersion, _appSettings.AppVersion);
				}
			}

			if (resetSettings)
			{
				using (var scope = _serviceProvider.CreateScope())
				{
					var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
					// The new version is stored before AppVersionChangedTopic is published, so the
					// reset runs once per version change rather than on every start.
					dbRepository.Setting_Set(_dbSetting_AppVersion_Key, _appSettings.AppVersion);
					_topicPublisher.Publish(new AppVersionChangedTopic());
				}

				_logger.LogInformation("Settings Reset");
			}

			// Keys are generated only when no host private key exists; ServerPublicKey is cleared
			// at the same time, so no server key is kept alongside the new host key.
			if (_provisioningConfig.HostPrivateKey == null)
			{
				_logger.LogDebug("Creating Keys, this will upto 2 minutes");
				_rsaKeyProvider.PrivateKeyCreate(out var privateKey);
				_provisioningConfig.HostPrivateKey = privateKey;
				_provisioningConfig.ServerPublicKey = null;
				_logger.LogDebug("Creating Keys, completed");
			}

			// The fingerprint is refreshed on every start, not only when keys are created.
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

			// Each SettingSyncCompletedTopic runs LoadConfig, which publishes ConfigChangedTopic
			// and retests the database connection.
			_topicSubscriber.Subscribe<SettingSyncCompletedTopic>(t => LoadConfig());

			ConnectionStringTest();

			// Registered last, after the connection test, with the schedule taken from app
			// settings.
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
			// The test reads the connection string afresh from the settings repository, so a value
			// just stored by a setting sync is the one tested.
			ConnectionStringTest();
		}

		void ConnectionStringTest()
		{
			var settings = _serviceProvider.GetRequiredService<ISettingsRepository>();
			// A null or empty connection string skips the test, so no connection is attempted
			// before one is configured.
			if (!string.IsNullOrEmpty(settings.CommendConnectionString))
			{
				var unitOfWork = _serviceProvider.GetRequiredService<IUnitOfWork>();
				unitOfWork.ConnectionTest();
			}
		}
	}
}
