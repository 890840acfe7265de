/*
 * Starts the Entervo unit program. Main does one of two things. It can hand its arguments to a
 * one-shot named-pipe command client and exit. Or, when running as a service, it builds the
 * dependency container, runs the library Configure steps, prepares the database, initialises the
 * services in a fixed order and then runs the main service until Run returns. ConfigureServices
 * must come first because it creates the static logger that Initialise and CreateOrUpdateDatabase
 * write through. The static ServiceProvider and the container share one lifetime, and the
 * container is disposed when Main returns.
 */
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Logging;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Device.EntervoLib.Interfaces;
using DorriBex.Device.ZIU.Entervo.Configuration;
using DorriBex.Device.ZIU.Entervo.DAL;
using DorriBex.Device.ZIU.Entervo.DBUpdates;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache;
using DorriBex.Device.ZIU.Entervo.Entervo.Cache.Interfaces;
using DorriBex.Device.ZIU.Entervo.Services;
using DorriBex.Device.ZIU.Entervo.Services.EntervoProcessors;
using DorriBex.Device.ZIU.Entervo.Services.EntervoSync;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting.Systemd;
using Serilog.Extensions.Logging;
using StartUp = DorriBex.Common.DeviceLib.StartUp;

namespace DorriBex.Device.ZIU.Entervo
{
    /// <summary>
    /// Entry point, as 002's: runs only under systemd or with --service; with --command it is a
    /// one-shot client of the named pipe instead.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The built container; deferred imports make their scopes from it.
        /// </summary>
        internal static IServiceProvider ServiceProvider { get; set; }
        /// <summary>
        /// Null until ConfigureServices sets it. Every use before that point has to tolerate null,
        /// as the unhandled-exception handler does with ?.
        /// </summary>
        private static ILogger _logger;
        /// <summary>
        /// Keys under which CreateOrUpdateDatabase records the site code, interface code and cloud
        /// host the file was built for. A later start compares these values with configuration.
        /// </summary>
        private const string _dbSetting_SiteCode_Key = "_SITECODE_";
        private const string _dbSetting_InterfaceCode_Key = "_INTERFACECODE_";
        private const string _dbSetting_Url_Key = "_URL_";

        /// <summary>
        /// There are three exits. With --command (in any letter case) the pipe client runs and Main
        /// returns before any container exists. Without --service and outside systemd, Main prints
        /// a message and returns. Otherwise Run is reached only when both Configure and Initialise
        /// return true.
        /// </summary>
        private static void Main(string[] args)
        {
            NamedPipeService.Log = false;
            if (args.Contains("--command", StringComparer.OrdinalIgnoreCase))
            {
                // The command client works from the arguments alone: no container, logger or
                // database is set up on this path.
                new NamedPipeCommandService(args).ProcessArguments();
                return;
            }
            if (!args.Contains("--service", StringComparer.OrdinalIgnoreCase) && !SystemdHelpers.IsSystemdService())
            {
                Console.WriteLine("Can only be run as a service");
                return;
            }

            // The handler is registered before ConfigureServices creates _logger, so an unhandled
            // exception raised before then is not logged.
            AppDomain.CurrentDomain.UnhandledException += (_, e) => _logger?.LogError(e.ExceptionObject as Exception, "UnhandledException {isTerminating}", e.IsTerminating);
            var serviceCollection = new ServiceCollection();
            ConfigureServices(args, serviceCollection);
            serviceCollection.ValidateLifeTimes();
            // Because of using, the container and the services it created are disposed when Main
            // returns, whether Run finished or start-up stopped early.
            using var serviceProvider = serviceCollection.BuildServiceProvider();
            // Set before Configure and Initialise run, so any code reaching
            // Program.ServiceProvider during start-up finds the built container.
            ServiceProvider = serviceProvider;

            // The && short-circuits: Initialise is skipped if Configure returns false, and the
            // main service is resolved and run only when both succeed.
            if (Configure(serviceProvider) && Initialise(serviceProvider))
                serviceProvider.GetRequiredService<IMainService>().Run();
        }

        /// <summary>
        /// Builds configuration from the command line and the fixed settings file, binds it to
        /// AppSettings and builds the log pipeline from those settings. It then registers the
        /// program's own services, followed by each shared library's.
        /// </summary>
        internal static void ConfigureServices(string[] commandLineArgs, IServiceCollection services)
        {
            var config = StartUp.BuildConfig(commandLineArgs, "/etc/ziu.entervo/appsettings.json", false).Build();
            var appSettings = config.Get<AppSettings>();
            var loggerProvider = new SerilogLoggerProvider(LogManager.GetLoggerConfigurationWithSinks(appSettings).CreateLogger());
            // This logger has an empty category name. It is both the static _logger and the plain
            // ILogger singleton registered below, so both write to the same sinks.
            _logger = loggerProvider.CreateLogger("");
            services.AddSingleton(_logger);
            // The single bound appSettings object is handed over for every listed settings
            // interface, so the values bound here are the ones every service reads.
            services.AddSingletonMultiInterface<AppSettings, IAppSettings, IDBUpdaterConfig, IProxyConfig, IVersionInfo, ILogConfig>(appSettings);

            services.AddTransientMultiInterface<DBRepository, IDBRepository, IDBRepositoryBase, IDBCronRepository, IDBEventRepository, IDBSyncRepository, IDBMonitoringRepository>();
            services.AddSingleton<IMainService, MainService>();
            // APIService has three separate scoped registrations. Within one scope, each of the
            // three interfaces resolves to its own APIService object, not a shared one.
            // ApplicationService's two registrations below behave the same way.
            services.AddScoped<IAPIService, APIService>();
            services.AddScoped<ILogUploader, APIService>();
            services.AddScoped<IAPIServiceBase, APIService>();
            services.AddScoped<IApplicationService, ApplicationService>();
            services.AddScoped<IApplicationObfusticationProvider, ApplicationService>();
            services.AddSingleton<ISettingsRepository, SettingsRepository>();
            services.AddScoped<ISettingsProcessService, SettingsProcessService>();
            services.AddScoped<ISettingSyncService, SettingSyncService>();
            services.AddScopedMultiInterface<ProvisioningService, IProvisioningService, IInitialisableService>();
            services.AddScoped<IMonitoringService, MonitoringService>();
            services.AddScoped<ICloudService, CloudService>();
            services.AddSingleton<INamedPipeService, NamedPipeService>();
            services.AddSingleton<INamedPipeCommandService, NamedPipeCommandService>();

            // Transient, so every resolution creates a new config provider and a new unit of work.
            services.AddTransient<IEntervoConfig, EntervoConfigProvider>();
            services.AddTransient<IUnitOfWork, UnitOfWork>();
            // The three object caches are singletons. They live as long as the container, while
            // the hash-sync services and processors that follow are scoped.
            services.AddSingleton<IEntervoEventObjectCache, EntervoEventObjectCache>();
            services.AddSingleton<IEntervoMovementObjectCache, EntervoMovementObjectCache>();
            services.AddSingleton<IEntervoPaymentObjectCache, EntervoPaymentObjectCache>();
            services.AddScoped<IEntervoEventHashSyncService, EntervoEventHashSyncService>();
            services.AddScoped<IEntervoMovementHashSyncService, EntervoMovementHashSyncService>();
            services.AddScoped<IEntervoPaymentHashSyncService, EntervoPaymentHashSyncService>();
            services.AddScoped<IEntervoEventProcessor, EntervoEventProcessor>();
            services.AddScoped<IEntervoMovementProcessor, EntervoMovementProcessor>();
            services.AddScoped<IEntervoPaymentProcessor, EntervoPaymentProcessor>();
            services.AddScoped<IEntervoFacilityProcessor, EntervoFacilityProcessor>();
            services.AddScoped<IEntervoDeviceProcessor, EntervoDeviceProcessor>();
            services.AddScoped<IEntervoTariffProcessor, EntervoTariffProcessor>();
            services.AddScoped<IEntervoEventTypeProcessor, EntervoEventTypeProcessor>();
            services.AddScoped<IEntervoHistoryProcessor, EntervoHistoryProcessor>();
            // The data push fills each batch in this order.
            services.AddScoped<IEntervoSyncService, FacilitySyncService>();
            services.AddScoped<IEntervoSyncService, DeviceSyncService>();
            services.AddScoped<IEntervoSyncService, TariffSyncService>();
            services.AddScoped<IEntervoSyncService, EventTypeSyncService>();
            services.AddScoped<IEntervoSyncService, EventSyncService>();
            services.AddScoped<IEntervoSyncService, MovementSyncService>();
            services.AddScoped<IEntervoSyncService, PaymentSyncService>();

            services.AddCrons();
            services.AddEvents<IZiuEventService, ZiuEventService>();
            DorriBex.Common.ZIULib.StartUp.ConfigureServices(services);
            DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, config);
            DorriBex.Common.Device.TransportLib.StartUp.ConfigureServices(services, config);
            StartUp.ConfigureServicesLinux(services, config);
            // Also initialisable, so StartUp.Initialise subscribes the reboot topic.
            services.AddScopedMultiInterface<LinuxCommandService, IOSCommandService, IOSCommandServiceBase, IInitialisableService>();
            services.AddScopedMultiInterface<MonitoringConfigProvider, IMonitoringConfig, IMonitoringConfigBase>();
            DorriBex.Common.EncryptionLib.StartUp.ConfigureServices(services);
            // ILogger<T> (ProvisioningService, SettingsProcessService) writes to the same log.
            services.AddLogging(builder => builder.AddProvider(loggerProvider));
        }

        /// <summary>
        /// Applies the library Configure steps to the built container in this order. It returns
        /// true in every case, so a failed start can only come from Initialise.
        /// </summary>
        internal static bool Configure(IServiceProvider serviceProvider)
        {
            StartUp.Configure(serviceProvider);
            DorriBex.Common.EncryptionLib.StartUp.Configure(serviceProvider);
            DorriBex.Common.ZIULib.StartUp.Configure(serviceProvider);
            DorriBex.Common.Device.TransportLib.StartUp.Configure(serviceProvider);
            ((ICustomSerializationBinder)CustomSerializationBinder.Instance).RegisterDerivedTypes<CronTopicBase>(typeof(Program).Assembly);
            return true;
        }

        /// <summary>
        /// False stops the start: SiteCode and InterfaceCode must be set, the key obfuscation uses both.
        /// </summary>
        internal static bool Initialise(IServiceProvider serviceProvider)
        {
            // The database is created or rebuilt before the codes are checked. A start that then
            // stops for a zero code has still prepared the file.
            var appSettings = serviceProvider.GetRequiredService<IAppSettings>();
            CreateOrUpdateDatabase(serviceProvider, appSettings);
            _logger.LogDebug("AppVersion {appVersion}", appSettings.AppVersion);
            // Zero counts as unset. For example, SiteCode 12 with InterfaceCode 0 logs both values
            // and returns false, so Main never calls Run.
            if (appSettings.SiteCode == 0 || appSettings.InterfaceCode == 0)
            {
                _logger.LogError("SiteCode and InterfaceCode MUST be set, current values SiteCode {siteCode} InterfaceCode {interfaceCode}", appSettings.SiteCode, appSettings.InterfaceCode);
                return false;
            }

            // The shared StartUp.Initialise runs first. The program's own services are then
            // initialised one at a time in the order listed, all resolved from the root provider.
            StartUp.Initialise(serviceProvider);
            serviceProvider.GetRequiredService<IMonitoringService>().Initialise();
            serviceProvider.GetRequiredService<ICloudService>().Initialise();
            serviceProvider.GetRequiredService<IZiuEventService>().Initialise();
            serviceProvider.GetRequiredService<IApplicationService>().Initialise();
            serviceProvider.GetRequiredService<INamedPipeService>().Initialise();
            serviceProvider.GetRequiredService<ISettingSyncService>().Initialise();
            serviceProvider.GetRequiredService<IEntervoEventHashSyncService>().Initialise();
            serviceProvider.GetRequiredService<IEntervoMovementHashSyncService>().Initialise();
            serviceProvider.GetRequiredService<IEntervoPaymentHashSyncService>().Initialise();
            serviceProvider.GetRequiredService<IEntervoEventProcessor>().Initialise();
            serviceProvider.GetRequiredService<IEntervoMovementProcessor>().Initialise();
            serviceProvider.GetRequiredService<IEntervoPaymentProcessor>().Initialise();
            serviceProvider.GetRequiredService<IEntervoFacilityProcessor>().Initialise();
            serviceProvider.GetRequiredService<IEntervoDeviceProcessor>().Initialise();
            serviceProvider.GetRequiredService<IEntervoTariffProcessor>().Initialise();
            serviceProvider.GetRequiredService<IEntervoEventTypeProcessor>().Initialise();
            serviceProvider.GetRequiredService<IEntervoHistoryProcessor>().Initialise();
            // GetServices returns the sync services in registration order: Facility, Device,
            // Tariff, EventType, Event, Movement, Payment.
            foreach (var service in serviceProvider.GetServices<IEntervoSyncService>()) service.Initialise();
            return true;
        }

        /// <summary>
        /// Migrates the schema; when the stored site code, interface code or cloud host differs
        /// from configuration (or none is stored yet), deletes the file and rebuilds it.
        /// </summary>
        internal static void CreateOrUpdateDatabase(IServiceProvider serviceProvider, IAppSettings appSettings)
        {
            // Decided inside the first scope and acted on only after that scope and its services
            // have been disposed.
            bool recreate;
            using (var scope = serviceProvider.CreateScope())
            {
                var dbUpdater = scope.ServiceProvider.GetRequiredService<IDBUpdater>();
                // Initialise must come before Update because it creates the database file's
                // folder, which a first run may not have.
                dbUpdater.Initialise();
                dbUpdater.Update(typeof(DBUpdateLocator).Assembly, DBUpdateLocator.UpdatePrefix);
                var settings = scope.ServiceProvider.GetRequiredService<IDBSettingsRepository>();
                // Each stored value is read with a fallback default. For example, on a fresh file
                // with SiteCode 12, the stored site code reads as -1, and 12 differs from -1, so
                // recreate is true. When all three stored values equal configuration, the file is
                // kept.
                recreate = settings.Value_Get(_dbSetting_SiteCode_Key, -1L) != appSettings.SiteCode
                    || settings.Value_Get(_dbSetting_InterfaceCode_Key, -1) != appSettings.InterfaceCode
                    || settings.Value_Get(_dbSetting_Url_Key, "") != appSettings.CloudHost;
            }
            if (!recreate)
                return;

            _logger.LogDebug("Database Recreating");
            // Deletes the whole file, so every table and every stored setting is lost, not only
            // these three keys. If the file is absent this does nothing, and its folder already
            // exists from the first Initialise.
            File.Delete(appSettings.DBFile);
            // Runs the migration again, this time on a new empty file, then records the current
            // values so the next start compares equal and keeps the file.
            using (var scope = serviceProvider.CreateScope())
            {
                var dbUpdater = scope.ServiceProvider.GetRequiredService<IDBUpdater>();
                dbUpdater.Initialise();
                dbUpdater.Update(typeof(DBUpdateLocator).Assembly, DBUpdateLocator.UpdatePrefix);
                var settings = scope.ServiceProvider.GetRequiredService<IDBSettingsRepository>();
                // The (long) and (int) casts choose the Value_Set overloads that match the types
                // the check reads back with -1L and -1.
                settings.Value_Set(_dbSetting_SiteCode_Key, (long)appSettings.SiteCode);
                settings.Value_Set(_dbSetting_InterfaceCode_Key, (int)appSettings.InterfaceCode);
                settings.Value_Set(_dbSetting_Url_Key, appSettings.CloudHost);
            }
        }
    }
}
