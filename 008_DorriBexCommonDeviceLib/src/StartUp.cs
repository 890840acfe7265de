/*
 * Builds layered configuration, registers the device library's services, and runs two setup steps
 * once the provider exists. The platform ConfigureServices methods bind SQLite to the Windows or
 * Linux native imports and then make the shared registrations in Configure_Common. Configure
 * registers the library's message and cron topic types with the serialization binder and
 * initialises logging. Initialise starts the IoT provider and then every IInitialisableService. A
 * single TopicService object serves as both publisher and subscriber.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NodaTime;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Contexts;
using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.DAL;
using DorriBex.Common.DeviceLib.DAL.SQLite;
using DorriBex.Common.DeviceLib.Extensions;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Iot;
using DorriBex.Common.DeviceLib.Logging;
using DorriBex.Common.DeviceLib.Providers;
using DorriBex.Common.DeviceLib.Services;
using DorriBex.Common.TopicLib.Services;
using DorriBex.Common.EncryptionLib;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.CommonLib.Extensions;
using System.Runtime.InteropServices;

namespace DorriBex.Common.DeviceLib
{
	public class StartUp
	{
		//*****************************************************************************
		public static IConfigurationBuilder BuildConfig(String[] commandLineArgs, String configFile, bool loadDebug)
		{
			var assemblyPath = Assembly.GetExecutingAssembly().Location;
			var localPath = Path.GetDirectoryName(assemblyPath);
			// Files are read relative to the assembly's folder, not the working directory, and a
			// missing file is skipped; later sources override earlier ones key by key, so
			// command-line values beat environment variables, which beat the JSON files.
			var localBuilder = new ConfigurationBuilder()
				.SetBasePath(localPath)
				.AddJsonFile(configFile, optional: true, reloadOnChange: false);

			if (loadDebug)
				localBuilder.AddJsonFile("appsettings.debug.json", optional: true, reloadOnChange: false);

			// On Windows this file is added after the debug file, whether or not loadDebug is set.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				localBuilder.AddJsonFile("appsettings.debug.windows.json", optional: true, reloadOnChange: false);

			localBuilder.AddEnvironmentVariables().AddCommandLine(commandLineArgs);

			return localBuilder;
		}

		/// <summary>
		/// Used when no handler is passed, and its Handle ignores every subscriber error.
		/// </summary>
		private class DefaultSubscriberErrorHandler : ITopicSubscriberErrorHandler
		{
			public void Handle(ITopicMessage message, Exception exception) { }
		}

		//*****************************************************************************
		public static void ConfigureServicesWindows(IServiceCollection services, IConfiguration configuration)
		{
			ConfigureServicesWindows(services, configuration, new DefaultSubscriberErrorHandler());
		}

		//*****************************************************************************
		public static void ConfigureServicesWindows(IServiceCollection services, IConfiguration configuration, ITopicSubscriberErrorHandler errorHandler)
		{
			SQLite3.Register(new SQLiteWindowsImports());

			// Only the Windows path registers the configuration itself as IConfiguration; the
			// Linux path doesn't add it here.
			services.AddSingleton<IConfiguration>((IServiceProvider _) => configuration);

			Configure_Common(services, configuration, errorHandler);
		}

		//*****************************************************************************
		public static void ConfigureServicesLinux(IServiceCollection services, IConfiguration configuration)
		{
			ConfigureServicesLinux(services, configuration, new DefaultSubscriberErrorHandler());
		}

		//*****************************************************************************
		public static void ConfigureServicesLinux(IServiceCollection services, IConfiguration configuration, ITopicSubscriberErrorHandler errorHandler)
		{
			SQLite3.Register(new SQLiteLinuxImports());

			Configure_Common(services, configuration, errorHandler);
		}

		//*****************************************************************************
		private static void Configure_Common(IServiceCollection services, IConfiguration configuration, ITopicSubscriberErrorHandler errorHandler)
		{
			// Scoped registration, but every scope gets the same SystemClock.Instance.
			services.AddScoped<IClock>(_ => SystemClock.Instance);

			services.AddScoped<ILogManager, LogManager>();

			// DL - Transport and Device
			services.AddTransient<IDBUpdater, DBUpdater>();

			// DL - Topics
			var topicService = new TopicService(errorHandler);
			// One TopicService is built here with the error handler and registered as a singleton;
			// ITopicPublisher and ITopicSubscriber both resolve to that same object.
			services.AddSingleton(topicService);
			services.AddTransient<ITopicPublisher>(x => x.GetRequiredService<TopicService>());
			services.AddTransient<ITopicSubscriber>(x => x.GetRequiredService<TopicService>());
			services.AddScoped<ScopedTopicSubscriberProvider>();
			// IScopedTopicSubscriber resolves to the provider of the current scope, so each scope
			// has its own.
			services.AddTransient<IScopedTopicSubscriber>(x => x.GetRequiredService<ScopedTopicSubscriberProvider>());

			// DL - Services
			services.AddSingleton<IDBSettingsRepository, DBSettingsRepository>();
			services.AddScoped<ICorrelationContext, CorrelationContext>();
			services.AddScoped<IProvisioningConfig, ProvisioningConfigProvider>();
			services.AddSingleton<IIotProvider, IotProvider>();

			services.AddScoped<IMonitoringConfigBase, MonitoringConfigProvider>();

			services.AddHttpClient();
			// ProxyUri is read once, at registration; when it is empty or missing, webProxy stays
			// null and the handler keeps its default proxy behaviour.
			IWebProxy webProxy = null;
			string proxyUriString = configuration.GetValue<string>("ProxyUri");
			if (!String.IsNullOrEmpty(proxyUriString))
				webProxy = new WebProxy(proxyUriString);
			// Every handler the factory builds for this named client shares the same captured
			// proxy object and has cookies turned off.
			services.AddHttpClient("DefaultHttpClient").ConfigurePrimaryHttpMessageHandler(() =>
			{
				return new HttpClientHandler { Proxy = webProxy, UseCookies = false };
			});
		}

		//*****************************************************************************
		public static void Configure(IServiceProvider serviceProvider)
		{
			// Registers each DeviceMessageBase and CronTopicBase subtype in this library's
			// assembly with the shared binder instance, so type names stored as strings can be
			// bound back to types.
			var customSerializationBinder = DorriBex.Common.TransportLib.Serialization.CustomSerializationBinder.Instance;
			customSerializationBinder.RegisterDerivedTypes<DeviceMessageBase>(typeof(DorriBex.Common.DeviceLib.StartUp).Assembly);
			customSerializationBinder.RegisterDerivedTypes<CronTopicBase>(typeof(DorriBex.Common.DeviceLib.StartUp).Assembly);

			// Logging is initialised after the type registration above.
			var logManager = serviceProvider.GetRequiredService<ILogManager>();
			logManager.Initialise();
		}

		//*****************************************************************************
		public static void Initialise(IServiceProvider serviceProvider)
		{
			// The IoT provider is initialised before any IInitialisableService; CronService
			// implements that interface.
			var iotProvider = serviceProvider.GetRequiredService<IIotProvider>();
			iotProvider.Initialise();

			// Every registration of the interface is returned; CronService's static guard turns a
			// repeated Initialise into a no-op.
			var initialisableServices = serviceProvider.GetServices<IInitialisableService>();
			foreach (var initiablizeService in initialisableServices)
				initiablizeService.Initialise();
		}
	}
}
