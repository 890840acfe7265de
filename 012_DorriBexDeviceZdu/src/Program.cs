/*
 * Starts the program in one of two modes. With --command it runs a named-pipe command client and
 * exits. Otherwise it must be running as a service, either through --service or because systemd is
 * detected; it then builds the dependency container from app settings, configures each library and
 * registers the SQLite provider. Initialise follows, which creates or rebuilds the database and
 * checks the site and door codes, and only then does IMainService run. The static _logger and
 * _injector are filled in ConfigureServices and used afterwards, so ConfigureServices has to run
 * before Initialise and before the exception handler can log.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting.Systemd;
using Microsoft.Extensions.Logging;
using Serilog;
using SQLitePCL;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.DependencyInjectionLib.Extensions;
using DorriBex.Common.DeviceLib;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Logging;
using DorriBex.Common.EncryptionLib;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Extensions;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.Common.TopicLib.Extensions;
using DorriBex.Common.Device.TransportLib;
using DorriBex.Common.ZduLib;
using DorriBex.Device.HAL.Pi.Peripherals;
using DorriBex.Device.Shared;
using DorriBex.Device.Zdu.Configuration;
using DorriBex.Device.Zdu.DBUpdates;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Services;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace DorriBex.Device.Zdu
{
    internal static class Program
    {
        /// <summary>
        /// Assigned in ConfigureServices and read by the unhandled-exception handler and by
        /// CreateOrUpdateDatabase, so both depend on ConfigureServices having run first.
        /// </summary>
        static ILogger _logger = null;
        /// <summary>
        /// The same instance that registers this assembly in ConfigureServices is awaited later in
        /// Initialise.
        /// </summary>
        readonly static DependencyInjector _injector = new();

        /// <summary>
        /// Setting keys in the SQLite settings store that record the site code, door code and cloud
        /// host the database was built for. CreateOrUpdateDatabase compares these against current
        /// settings; the IoT key is not read in this file.
        /// </summary>
        const string _dbSetting_SiteCode_Key = "_SITECODE_";
        const string _dbSetting_DoorCode_Key = "_DOORCODE_";
        const string _dbSetting_Url_Key = "_URL_";
        const string _dbSetting_Iot_Key = "_IOT_";

        [SuppressMessage("Major Code Smell", "S106:Standard outputs should not be used directly to log anything", Justification = "At this stage, we don't have a logger")]
        public static void Main(string[] args)
        {
            NamedPipeService.Log = false;

            var command = false;
            var service = false;

            if (args.Length > 0)
            {
                // Flags match case-insensitively, so "--SERVICE" counts as --service. Other
                // arguments are ignored here, but the full array still goes to the command client
                // and to the config builder.
                foreach (var arg in args)
                {
                    if (string.Compare(arg, "--command", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        command = true;
                    }
                    else if (string.Compare(arg, "--service", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        service = true;
                    }
                }
            }

            // Running under systemd turns on service mode even when --service is absent.
            service |= SystemdHelpers.IsSystemdService();

            // Command mode wins: if both flags are given, only the pipe client runs and the method
            // returns without starting the service.
            if (command)
            {
                var cli = new NamedPipeCommandService(args);
                cli.ProcessArguments();

                return;
            }

            if (!service)
            {
                Console.WriteLine("Can only be run as a service");

                return;
            }

            // Registered only in service mode, and before ConfigureServices has set _logger.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            var serviceCollection = new ServiceCollection();
            SQLite3.Init();

            ConfigureServices(args, serviceCollection);
            // Makes the collection itself resolvable, and this happens before both lifetime
            // validations run over the complete set of registrations.
            serviceCollection.AddSingleton<IServiceCollection>(serviceCollection);
            serviceCollection.ValidateLifetimes();
            serviceCollection.ValidateLifeTimes();

            var serviceProvider = serviceCollection.BuildServiceProvider();

            // As written, Configure always returns true, so this branch always runs.
            if (Configure(serviceProvider))
            {
                SQLite3.Register(new SQLiteImports());

                Batteries_V2.Init();
                // Freezes the SQLitePCL provider after Batteries_V2.Init so later provider changes
                // do not take effect.
                raw.FreezeProvider(true);

                // Main is synchronous, so it blocks here until the async initialisation completes.
                var initialised = Initialise(serviceProvider).ConfigureAwait(true).GetAwaiter().GetResult();
                if (initialised)
                {
                    var mainService = serviceProvider.GetRequiredService<IMainService>();
                    mainService.Run();
                }
            }

            // Reached on every service-mode path, including when Initialise returns false.
            DisposeServices(serviceProvider);
        }

        /// <summary>
        /// Logs the exception with its stack when the thrown object is an Exception, and otherwise
        /// logs the raw object as a value.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception exception)
            {
                _logger.LogError(exception, "UnhandledException {IsTerminating}", e.IsTerminating);
            }
            else
            {
                _logger.LogError("UnhandledException {IsTerminating}, {exception}", e.IsTerminating, e.ExceptionObject);
            }
        }

        /// <summary>
        /// Binds the configuration to a single AppSettings object and registers that same object
        /// under five interfaces, so every consumer shares one settings instance. It then wires
        /// logging and each library's services, registers this assembly through _injector, and
        /// chooses the peripheral driver.
        /// </summary>
        internal static void ConfigureServices(string[] commandLineArgs, IServiceCollection services)
        {
            var configBuilder = global::DorriBex.Common.DeviceLib.StartUp.BuildConfig(commandLineArgs, "/etc/zdu/appsettings.json", false);
            var configurationRoot = configBuilder.Build();

            var appSettings = configurationRoot.Get<AppSettings>();
            services.AddSingleton(appSettings);
            services.AddSingleton<IAppSettings>(appSettings);
            services.AddSingleton<ILogConfig>(appSettings);
            services.AddSingleton<IVersionInfo>(appSettings);
            services.AddSingleton<IProxyConfig>(appSettings);

            var logConfiguration = LogManager.GetLoggerConfigurationWithSinks(appSettings);
            var log = logConfiguration.CreateLogger();

            services.AddSQLite();

            services.AddDefaultSubscriberErrorHandler();
            services.AddTopicProvider();

            services.AddSingleton<ILoggerFactory, CustomLoggerFactory>();

            // The Serilog logger built above is handed over with dispose set to true, so it is
            // disposed along with the logging provider.
            services.AddLogging(builder => builder.AddSerilog(log, true));
            // Supplies the non-generic ILogger that constructors across this program take, created
            // from the registered ILoggerFactory with an empty category name.
            services.AddSingleton(x => x.GetRequiredService<ILoggerFactory>().CreateLogger(System.String.Empty));

            global::DorriBex.Common.ZduLib.StartUp.ConfigureServices(services);
            global::DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, configurationRoot);
            global::DorriBex.Common.Device.TransportLib.StartUp.ConfigureServices(services, configurationRoot);
            global::DorriBex.Common.EncryptionLib.StartUp.ConfigureServices(services);
            global::DorriBex.Common.BluetoothTransportLib.StartUp.ConfigureServices(services);

            // Built outside the container from a second logger configuration, because peripheral
            // detection below and the exception handler need a logger before the service provider
            // exists.
            _logger = new Serilog.Extensions.Logging.SerilogLoggerProvider(LogManager.GetLoggerConfigurationWithSinks(appSettings).CreateLogger()).CreateLogger(System.String.Empty);

            _injector.RegisterAuto(services, typeof(Program).Assembly);

            // Falls back to hardware detection only when the setting is null or empty. A null
            // detection result becomes "", which falls through to PiFace.
            var peripheralType = appSettings.PeripheralType;
            if (string.IsNullOrEmpty(peripheralType))
            {
                peripheralType = DorriBex.Device.HAL.Pi.Utilities.DetectDevice() ?? "";
                if (!string.IsNullOrEmpty(peripheralType))
                {
                    _logger.LogInformation("Peripheral Detected - " + peripheralType);
                }
            }
            else
            {
                _logger.LogInformation("Peripheral Specified - " + peripheralType);
            }

            // Uses an exact, case-sensitive match on two spellings. "Automation HAT" selects
            // AutomationHat, whereas "automationhat" or an empty value selects PiFace.
            if (peripheralType == "AutomationHat" || peripheralType == "Automation HAT")
            {
                services.AddSingleton<IPeripheral, AutomationHat>();
            }
            else
            {
                services.AddSingleton<IPeripheral, PiFace>();
            }

            global::DorriBex.Common.DeviceLib.StartUp.ConfigureServicesLinux(services, configurationRoot);

            // Three separate scoped registrations of the same class: each interface resolves its
            // own LinuxCommandService instance within a scope, not one shared object.
            services.AddScoped<IOSCommandService, LinuxCommandService>();
            services.AddScoped<IOSCommandServiceBase, LinuxCommandService>();
            services.AddScoped<DorriBex.CommonLib.DependencyInjection.IAutoInitialise, LinuxCommandService>();

            services.AddCronProvider();
        }

        /// <summary>
        /// Runs each library's Configure against the built provider in a fixed order.
        /// </summary>
        internal static bool Configure(IServiceProvider serviceProvider)
        {
            var logger = serviceProvider.GetRequiredService<ILogger>();
            logger.LogDebug("Initialising");

            global::DorriBex.Common.DeviceLib.StartUp.Configure(serviceProvider);
            global::DorriBex.Common.EncryptionLib.StartUp.Configure(serviceProvider);
            global::DorriBex.Common.ZduLib.StartUp.Configure(serviceProvider);
            global::DorriBex.Common.Device.TransportLib.StartUp.Configure(serviceProvider);
            global::DorriBex.Common.BluetoothTransportLib.StartUp.Configure(serviceProvider);

            return true;
        }

        /// <summary>
        /// Prepares the database first, then starts the DeviceLib services and runs _injector's
        /// initialisation. Returns false, and Main skips IMainService, when either code is zero; by
        /// that point the database and auto-initialised services have already been set up.
        /// </summary>
        internal static async Task<bool> Initialise(IServiceProvider serviceProvider)
        {
            var logger = serviceProvider.GetRequiredService<ILogger>();
            var appSettings = serviceProvider.GetRequiredService<IAppSettings>();

            CreateOrUpdateDatabase(serviceProvider, appSettings);

            // Starts the IoT provider (its default cloud command handlers first, so the services
            // below may replace them) before the services subscribe.
            global::DorriBex.Common.DeviceLib.StartUp.Initialise(serviceProvider);
            await _injector.Initialise(serviceProvider);

            logger.LogDebug("Starting");
            logger.LogDebug("AppVersion {appVersion}", appSettings.AppVersion);

            // Either code being zero fails the check, for example SiteCode 1234 with DoorCode 0.
            if (appSettings.DoorCode == 0 || appSettings.SiteCode == 0)
            {
                logger.LogError("DoorCode and SiteCode MUST be set, current values SiteCode {siteCode}, DoorCode {doorCode}", appSettings.SiteCode, appSettings.DoorCode);
                logger.LogDebug("Terminating");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes sure the schema exists, then reads the site code, door code and cloud host stored
        /// in the database. If any of them differs from the current settings, it deletes the
        /// database file, rebuilds the schema and stores the current values. Example: a new
        /// database has no stored keys, so siteCode reads as -1, which differs from a configured
        /// 1234; the database is therefore recreated and stamped straight away.
        /// </summary>
        [SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "QueueService management")]
        [SuppressMessage("Major Bug", "S2953:Methods named \"Dispose\" should implement \"IDisposable.Dispose\"", Justification = "Not required here")]
        private static void CreateOrUpdateDatabase(IServiceProvider serviceProvider, IAppSettings appSettings)
        {
            var recreate = false;

            // Each step uses its own scope, so its scoped services are disposed when the using
            // ends and before the file is deleted below.
            using (var scope = serviceProvider.CreateScope())
            {
                // just creates if required
                var sqlLiteUpdater = scope.ServiceProvider.GetRequiredService<ISQLiteUpdater>();
                sqlLiteUpdater.Update(typeof(DBUpdateLocator).Assembly, DBUpdateLocator.UpdatePrefix);
            }

            using (var scope = serviceProvider.CreateScope())
            {
                var settingsDB = scope.ServiceProvider.GetRequiredService<ISQLiteSettingsRepository>();

                // The -1 and "" defaults apply when a key is absent, which makes an unstamped
                // database count as changed for the site and door codes.
                var siteCode = settingsDB.Value_Get(_dbSetting_SiteCode_Key, -1);
                var doorCode = settingsDB.Value_Get(_dbSetting_DoorCode_Key, -1);
                var hostUri = settingsDB.Value_Get(_dbSetting_Url_Key, "");

                if (siteCode != appSettings.SiteCode)
                {
                    recreate = true;
                    _logger.LogDebug("Site Changed from {oldSiteCode} to {siteCode}", siteCode, appSettings.SiteCode);

                }

                if (doorCode != appSettings.DoorCode)
                {
                    recreate = true;
                    _logger.LogDebug("Door Changed from {oldDoorCode} to {doorCode}", doorCode, appSettings.DoorCode);
                }

                // An empty stored host skips this check. Otherwise the comparison is ordinal and
                // case-sensitive.
                if (!string.IsNullOrEmpty(hostUri) && string.CompareOrdinal(hostUri, appSettings.CloudHost) != 0)
                {
                    recreate = true;
                    _logger.LogDebug("CloudHost Changed from {oldCloudHost} to {cloudHost}", hostUri, appSettings.CloudHost);
                }
            }

            if (recreate)
            {
                _logger.LogDebug("Database Recreating");

                // File.Delete does not throw when the file is already missing.
                File.Delete(appSettings.DBFileName);

                using (var scope = serviceProvider.CreateScope())
                {
                    // just creates if required
                    var sqlLiteUpdater = scope.ServiceProvider.GetRequiredService<ISQLiteUpdater>();
                    // Rebuilds the schema on the new file before the stamp values are written, so
                    // the settings store exists when it is written to.
                    sqlLiteUpdater.Update(typeof(DBUpdateLocator).Assembly, DBUpdateLocator.UpdatePrefix);

                    var settingsDB = scope.ServiceProvider.GetRequiredService<ISQLiteSettingsRepository>();
                    // The site code is written as a long and the door code as an int.
                    settingsDB.Value_Set(_dbSetting_SiteCode_Key, (long)appSettings.SiteCode);
                    settingsDB.Value_Set(_dbSetting_DoorCode_Key, (int)appSettings.DoorCode);
                    settingsDB.Value_Set(_dbSetting_Url_Key, appSettings.CloudHost);
                }

                _logger.LogDebug("Database Recreated");
            }
        }

        /// <summary>
        /// Does nothing for null, and disposes the provider only when it implements IDisposable,
        /// which in turn disposes the disposable services it created.
        /// </summary>
        private static void DisposeServices(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null)
            {
                return;
            }

            if (serviceProvider is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }
}
