/*
 * Entry point for the service. It parses the arguments and then does one of two things: it hands
 * them to the named-pipe command client and exits, or, when it is running as a service, it builds
 * the DI container. In the service path it configures the libraries and makes sure the local
 * database matches the configured interface code and cloud host. It then initialises the services
 * in a fixed order, runs the main service until it returns, and disposes the provider. The static
 * logger is created in ConfigureServices, and both the unhandled-exception handler and the
 * database check use it, so ConfigureServices must run before either of them.
 */
using System;
using DorriBex.Common.Device.TransportLib;
using DorriBex.Common.DeviceLib;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Logging;
using DorriBex.Common.EncryptionLib;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.ZIULib;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting.Systemd;
using Microsoft.Extensions.Logging;
using DorriBex.Device.ZIU.Commend.Commend.Cache;
using DorriBex.Device.ZIU.Commend.Commend.Cache.Interfaces;
using DorriBex.Device.ZIU.Commend.Commend.DAL;
using DorriBex.Device.ZIU.Commend.Configuration;
using DorriBex.Device.ZIU.Commend.DAL;
using DorriBex.Device.ZIU.Commend.DBUpdates;
using DorriBex.Device.ZIU.Commend.Interfaces;
using DorriBex.Device.ZIU.Commend.Services;
using DorriBex.Device.ZIU.Commend.Services.CommendProcessors;
using DorriBex.Device.ZIU.Commend.Services.CommendSync;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using Serilog.Extensions.Logging;
using StartUp = DorriBex.Common.DeviceLib.StartUp;
namespace DorriBex.Device.ZIU.Commend
{
    internal static class Program
    {
        /// <summary>
        /// Set in ConfigureServices and null before that, which is why the unhandled-exception
        /// handler reaches it through a null-conditional call.
        /// </summary>
        private static ILogger _logger;
        /// <summary>
        /// Database setting keys that record the interface code and cloud host the database was
        /// built for. CreateOrUpdateDatabase compares them with the current settings.
        /// </summary>
        private const string _dbSetting_InterfaceCode_Key = "_INTERFACECODE_";
        private const string _dbSetting_Url_Key = "_URL_";

        private static void Main(string[] args)
        {
            // Cleared before the mode is chosen, so it applies to both the command path and the
            // service path.
            NamedPipeService.Log = false;

            var isCommandLog = false;
            var isService = false;
            // Flags are matched without regard to case and in any position, so "--SERVICE" as the
            // second argument still counts.
            if (args.Length > 0)
            {
                foreach (var arg in args)
                {
                    if (string.Compare(arg, "--command", StringComparison.OrdinalIgnoreCase) == 0)
                        isCommandLog = true;

                    if (string.Compare(arg, "--service", StringComparison.OrdinalIgnoreCase) == 0)
                        isService = true;
                }
            }
            // Being launched by systemd also counts as service mode, even without the --service
            // flag.
            isService |= SystemdHelpers.IsSystemdService();

            // --command wins over service mode. The full argument list goes to the command client,
            // and the method returns before any container is built.
            if (isCommandLog)
            {
                new NamedPipeCommandService(args).ProcessArguments();
                return;
            }
            if (!isService)
            {
                Console.WriteLine($"Can only be run as a service");
                return;
            }

            // Registered before the container is built. Exceptions raised before ConfigureServices
            // assigns _logger are dropped silently by the null-conditional calls in the handler.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // setup our DI
            var serviceCollection = new ServiceCollection();
            ConfigureServices(args, serviceCollection);

            serviceCollection.ValidateLifeTimes();

            var serviceProvider = serviceCollection.BuildServiceProvider();

            // Short-circuits: Initialise runs only if Configure returns true, and Run only if both
            // do. Initialise returns false when InterfaceCode is 0. The provider is disposed in
            // every case once this line finishes.
            if (Configure(serviceProvider) && Initialise(serviceProvider))
                serviceProvider.GetRequiredService<IMainService>().Run();

            DisposeServices(serviceProvider);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so a thrown value that is not an Exception is
            // logged as a plain value instead.
            if (e.ExceptionObject is Exception exception)
                _logger?.LogError(exception, "UnhandledException {isTerminating}", e.IsTerminating);
            else
                _logger?.LogError("UnhandledException {isTerminating}, {exception}", e.IsTerminating, e.ExceptionObject);
        }

        /// <summary>
        /// Reads the command-line arguments plus /etc/ziu.commend/appsettings.json and binds them
        /// to AppSettings. It builds a Serilog-backed logger with an empty category, keeps it in
        /// _logger and registers it as the ILogger singleton. Several interfaces map to one class
        /// through separate AddScoped calls (APIService three times, ApplicationService and
        /// SettingSyncService twice each). Each of those resolves its own instance within a scope.
        /// </summary>
        internal static void ConfigureServices(string[] commandLineArgs, IServiceCollection services)
        {
            var configBuilder = StartUp.BuildConfig(commandLineArgs, "/etc/ziu.commend/appsettings.json", false);
            var config = configBuilder.Build();

            var appSettings = config.Get<AppSettings>();
            services.AddSingleton<IAppSettings>(appSettings);

            _logger = new SerilogLoggerProvider(LogManager.GetLoggerConfigurationWithSinks(appSettings).CreateLogger()).CreateLogger("");
            // DBRepository is transient under every one of its repository interfaces, so each
            // resolution gets a new repository.
            services.AddTransientMultiInterface<DBRepository, IDBRepository, IDBRepositoryBase, IDBCronRepository, IDBEventRepository, IDBSyncRepository, IDBMonitoringRepository>();
            services.AddSingleton<IMainService, MainService>();

            services.AddScoped<IAPIService, APIService>();
            services.AddScoped<ILogUploader, APIService>();
            services.AddScoped<IAPIServiceBase, APIService>();

            services.AddSingletonMultiInterface<AppSettings, IAppSettings, IDBUpdaterConfig, IProxyConfig, IVersionInfo, ILogConfig>(appSettings);

            services.AddScoped<IApplicationService, ApplicationService>();
            services.AddScoped<IApplicationObfusticationProvider, ApplicationService>();
            services.AddSingleton(_logger);
            services.AddSingleton<ISettingsRepository, SettingsRepository>();
            services.AddScoped<ISettingsProcessService, SettingsProcessService>();
            services.AddScoped<ISettingSyncService, SettingSyncService>();
            services.AddScoped<ISyncService, SettingSyncService>();
            services.AddScoped<ICommendIntercomStatisticHashSyncService, CommendIntercomStatisticHashSyncService>();
            services.AddSingleton<ICommendIntercomStatisticObjectCache, CommendIntercomStatisticObjectCache>();
            services.AddScoped<IMonitoringService, MonitoringService>();
            services.AddScoped<ICloudService, CloudService>();

            services.AddScoped<ICommendIntercomStatisticProcessor, CommendIntercomStatisticProcessor>();
            services.AddScoped<ICommendHistoryProcessor, CommendHistoryProcessor>();
            services.AddSingleton<INamedPipeService, NamedPipeService>();
            services.AddSingleton<INamedPipeCommandService, NamedPipeCommandService>();
            services.AddScoped<ICommendSyncService, IntercomStatisticSyncService>();
            services.AddScoped<ICommendConfig, CommendConfig>();
            // Transient, so each consumer gets a new unit of work.
            services.AddTransient<IUnitOfWork, UnitOfWork>();

            services.AddCrons();
            services.AddEvents<IZiuEventService, ZiuEventService>();

            DorriBex.Common.ZIULib.StartUp.ConfigureServices(services);
            DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, config);
            DorriBex.Common.Device.TransportLib.StartUp.ConfigureServices(services, config);
            StartUp.ConfigureServicesLinux(services, config);

            services.AddScoped<IOSCommandService, LinuxCommandService>();
            services.AddScoped<IOSCommandServiceBase, LinuxCommandService>();
            // Registering ProvisioningService as IInitialisableService is what lets the
            // IInitialisableService loop in Initialise reach it.
            services.AddScopedMultiInterface<ProvisioningService, IProvisioningService, IInitialisableService>();

            services.AddScopedMultiInterface<MonitoringConfigProvider, IMonitoringConfig, IMonitoringConfigBase>();

            DorriBex.Common.EncryptionLib.StartUp.ConfigureServices(services);

            services.AddLogging();
        }

        /// <summary>
        /// Runs each library's start-up configuration in turn, then registers the
        /// CronTopicBase-derived types from this assembly with the shared serialization binder. As
        /// written it always returns true.
        /// </summary>
        internal static bool Configure(IServiceProvider serviceProvider)
        {
            _logger.LogDebug("Initialising");

            StartUp.Configure(serviceProvider);
            DorriBex.Common.EncryptionLib.StartUp.Configure(serviceProvider);
            DorriBex.Common.ZIULib.StartUp.Configure(serviceProvider);
            DorriBex.Common.Device.TransportLib.StartUp.Configure(serviceProvider);

            ((ICustomSerializationBinder)CustomSerializationBinder.Instance).RegisterDerivedTypes<DorriBex.Common.DeviceLib.Cron.CronTopicBase>(typeof(Program).Assembly);
            return true;
        }

        /// <summary>
        /// The database is created or updated before the settings are validated, so it is prepared
        /// even when the interface code later turns out to be unset. Scoped services resolved here
        /// come from the root provider, not from a scope, so these instances live for the life of
        /// the provider.
        /// </summary>
        internal static bool Initialise(IServiceProvider serviceProvider)
        {
            var logger = serviceProvider.GetRequiredService<ILogger>();

            var appSettings = serviceProvider.GetRequiredService<IAppSettings>();
            CreateOrUpdateDatabase(serviceProvider, appSettings);

            logger.LogDebug("Starting");

            logger.LogDebug("AppVersion {appVersion}", appSettings.AppVersion);

            // An interface code of 0 is treated as unset. Startup stops here and Main skips Run.
            if (appSettings.InterfaceCode == 0)
            {
                logger.LogError("InterfaceCode MUST be set, current values InterfaceCode {interfaceCode}", appSettings.InterfaceCode);
                logger.LogDebug("Terminating");
                return false;
            }

          

            StartUp.Initialise(serviceProvider);
            serviceProvider.GetRequiredService<IOSCommandService>().Initialise();
            serviceProvider.GetRequiredService<IMonitoringService>().Initialise();
            serviceProvider.GetRequiredService<ICloudService>().Initialise();
            serviceProvider.GetRequiredService<IZiuEventService>().Initialise();
            serviceProvider.GetRequiredService<IApplicationService>().Initialise();
            serviceProvider.GetRequiredService<INamedPipeService>().Initialise();
            serviceProvider.GetRequiredService<ICommendIntercomStatisticHashSyncService>().Initialise();
            serviceProvider.GetRequiredService<ICommendIntercomStatisticProcessor>().Initialise();
            serviceProvider.GetRequiredService<ICommendHistoryProcessor>().Initialise();
            // These loops initialise every implementation registered for each interface, not only
            // the last one.
            foreach (var service in serviceProvider.GetServices<ISyncService>()) service.Initialise();
            foreach (var service in serviceProvider.GetServices<IInitialisableService>()) service.Initialise();
            foreach (var service in serviceProvider.GetServices<ICommendSyncService>()) service.Initialise();

            return true;
        }

        /// <summary>
        /// Applies the schema updates first, so the settings store exists before it is read. It
        /// then compares the stored interface code and cloud host with the current settings. If
        /// either differs, it deletes the database file, rebuilds the schema on a new file and
        /// records the current values. When nothing differs, nothing is written.
        /// </summary>
        internal static void CreateOrUpdateDatabase(IServiceProvider serviceProvider, IAppSettings appSettings)
        {
            var recreate = false;
            using (var scope = serviceProvider.CreateScope())
            {
                var dbUpdater = scope.ServiceProvider.GetRequiredService<IDBUpdater>();
                dbUpdater.Initialise();
                dbUpdater.Update(typeof(DBUpdateLocator).Assembly, DBUpdateLocator.UpdatePrefix);
            }

            using (var scope = serviceProvider.CreateScope())
            {
                var settingRepository = scope.ServiceProvider.GetRequiredService<IDBSettingsRepository>();
                // A missing key reads as -1, so a new database always differs from the configured
                // code and is rebuilt once. For example, with code 1234 configured, the stored -1
                // does not match, the file is rebuilt, and 1234 is saved.
                var oldInterfaceCode = settingRepository.Value_Get(_dbSetting_InterfaceCode_Key, -1);
                var oldCloudHost = settingRepository.Value_Get(_dbSetting_Url_Key, "");
                if (oldInterfaceCode != appSettings.InterfaceCode)
                {
                    recreate = true;
                    _logger.LogDebug("Interface Changed from {oldInterfaceCode} to {interfaceCode}", oldInterfaceCode, appSettings.InterfaceCode);
                }

                // An empty stored host means no host was ever saved, so it does not trigger a
                // rebuild on its own. On a first run the interface-code check above already does.
                if (!string.IsNullOrEmpty(oldCloudHost) && string.CompareOrdinal(oldCloudHost, appSettings.CloudHost) != 0)
                {
                    recreate = true;
                    _logger.LogDebug("CloudHost Changed from {oldCloudHost} to {cloudHost}", oldCloudHost, appSettings.CloudHost);
                }
            }

            if (recreate)
            {
                _logger.LogDebug("Database Recreating");
                // File.Delete does not throw when the file is missing.
                System.IO.File.Delete(appSettings.DBFile);

                // A new scope, so the updater and repository open the freshly created file and not
                // connections tied to the deleted one.
                using (var scope = serviceProvider.CreateScope())
                {
                    var dbUpdater = scope.ServiceProvider.GetRequiredService<IDBUpdater>();
                    dbUpdater.Initialise();
                    dbUpdater.Update(typeof(DBUpdateLocator).Assembly, DBUpdateLocator.UpdatePrefix);

                    var settingRepository = scope.ServiceProvider.GetRequiredService<IDBSettingsRepository>();
                    // Cast to int to match the int default that the read above uses.
                    settingRepository.Value_Set(_dbSetting_InterfaceCode_Key, (int)appSettings.InterfaceCode);
                    settingRepository.Value_Set(_dbSetting_Url_Key, appSettings.CloudHost);
                }

                _logger.LogDebug("Database Recreated");
            }
        }

        private static void DisposeServices(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null)
                return;
            // The provider built in Main is disposable, and disposing it releases the singletons
            // it created.
            if (serviceProvider is IDisposable sp)
                sp.Dispose();
        }
    }
}
