/*
 * Starts the Android application process. OnCreate builds one dependency injection container from
 * this app's registrations and several libraries' registrations, then runs their post-build setup.
 * It then migrates the SQLite database, starts App Center crash and analytics reporting, and
 * publishes an app-initialised topic. The container is kept in the static ServiceProvider and the
 * instance in App, and the later lifecycle callbacks read both. Start and stop callbacks count
 * started activities and publish foreground and background topics when that count leaves or
 * returns to zero. ConfigureServices must finish before the provider is built, and Configure runs
 * before Initialise.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.OS;
using Android.Runtime;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SQLitePCL;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.DependencyInjectionLib.Extensions;
using DorriBex.Common.Mobile.Application.UserLib;
using DorriBex.Common.SQLiteLib.DAL.Base;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.SQLiteLib.Extensions;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.Common.TopicLib.Extensions;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib;
using DorriBex.Common.TransportLib;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Contexts;
using DorriBex.Mobile.Application.User.Droid.Helpers;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.BluetoothLib.HAL.Droid.Bluetooth;
using DorriBex.Mobile.CommonLib;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Droid;
using CustomLoggerFactory = DorriBex.Common.DeviceLib.Logging.CustomLoggerFactory;
using DorriBex.Mobile.CommonLib.Topics;
using Serilog;

namespace DorriBex.Mobile.Application.User.Droid;

/// <summary>
/// Debuggable is set to false unconditionally in the application attribute that feeds the generated
/// manifest.
/// </summary>
[global::Android.App.Application(Debuggable = false)]
public class DorriBexApp : global::Android.App.Application, global::Android.App.Application.IActivityLifecycleCallbacks
{
	/// <summary>
	/// Static, so the injector that auto-registers types in ConfigureServices is the same one that
	/// is initialised with the built provider in Initialise.
	/// </summary>
	private static readonly DependencyInjector _injector = new();

	/// <summary>
	/// Set by either constructor, so it is available before OnCreate runs; Conversions and the maps
	/// initialiser read it.
	/// </summary>
	public static DorriBexApp App { get; set; } = null;

	/// <summary>
	/// Null until OnCreate builds the container; the lifecycle callbacks and OnTerminate resolve
	/// services from it.
	/// </summary>
	public static IServiceProvider ServiceProvider { get; private set; } = null;

	/// <summary>
	/// Number of activities currently between started and stopped; its moves to and from zero drive
	/// the foreground and background topics.
	/// </summary>
	private int _activityCount;

	public DorriBexApp()
	{
		App = this;
	}

	/// <summary>
	/// Used when the runtime wraps an existing Java instance, so it must also set App.
	/// </summary>
	protected DorriBexApp(IntPtr javaReference, JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
		App = this;
	}

	public override void OnCreate()
	{
		// Subscribed before any other startup step, so exceptions raised during startup reach
		// OnException, which writes them to the console.
		AndroidEnvironment.UnhandledExceptionRaiser += OnException;

		var services = new global::Microsoft.Extensions.DependencyInjection.ServiceCollection();

		SQLite3.Init();

		ConfigureServices(services);

		// The collection registers itself so services can resolve IServiceCollection; this must
		// come before BuildServiceProvider, which takes the registrations as they stand at that
		// point.
		services.AddSingleton<global::Microsoft.Extensions.DependencyInjection.IServiceCollection>(services);

		ServiceProvider = services.BuildServiceProvider();

		var logger = ServiceProvider.GetRequiredService<ILogger<DorriBexApp>>();

		services.ValidateLifetimes();

		logger.LogInformation("App Starting");

		Configure(ServiceProvider);

		// Registers the SQLite provider and initialises the bundled library, then freezes the
		// provider so later calls cannot replace it.
		SQLite3.Register(new SQLiteImports());
		Batteries_V2.Init();
		raw.FreezeProvider(true);
		logger.LogInformation("Initialising");
		// OnCreate is synchronous, so it blocks here until the async Initialise finishes; the
		// lifecycle callbacks and AppInitialisedTopic therefore come after the database is
		// migrated and the injector is started.
		Initialise(ServiceProvider).ConfigureAwait(true).GetAwaiter().GetResult();

		// Registered only after ServiceProvider is set, because the callbacks resolve services
		// from it.
		RegisterActivityLifecycleCallbacks(this);

		var appContext = ServiceProvider.GetRequiredService<IAppContext>();

		logger.LogInformation("App Started");
		logger.LogInformation("{Manufacturer} {Model} Android {Release} API {SdkInt} Ver {AppContextVersion}", global::Android.OS.Build.Manufacturer, global::Android.OS.Build.Model, global::Android.OS.Build.VERSION.Release, (int)global::Android.OS.Build.VERSION.SdkInt, appContext.Version);

		var topicPublisher = ServiceProvider.GetRequiredService<ITopicPublisher>();
		topicPublisher.Publish(new AppInitialisedTopic());

		// If a user is already logged in at startup, a full sync is requested five seconds later
		// from a thread-pool thread, so OnCreate returns without waiting out the delay.
		if (ServiceProvider.GetRequiredService<IAppContext>().UserLoggedIn)
		{
			Task.Run(() =>
			{
				Thread.Sleep(5000);
				ServiceProvider.GetRequiredService<ITopicPublisher>().Publish(new SyncAllTopic());
			});
		}
	}

	private void ConfigureServices(global::Microsoft.Extensions.DependencyInjection.IServiceCollection services)
	{
		// An empty configuration with no sources; it is only passed on to each library's
		// StartUp.ConfigureServices.
		var configurationBuilder = new global::Microsoft.Extensions.Configuration.ConfigurationBuilder().Build();

		var appSettings = new AppSettings();
		// The Serilog logger is built first because both AddLogging and the logging factory
		// registration below take it.
		var builder = LogManager.CreateLogger(this, appSettings);
		var baseLogger = builder.CreateLogger();

		services.AddSingleton(appSettings);
		services.AddSingleton<global::Android.Content.Context>(this);
		services.AddSQLite();
		services.AddDefaultSubscriberErrorHandler();
		services.AddTopicProvider();
		// Registered before AddLogging, which adds its own ILoggerFactory only when none exists,
		// so CustomLoggerFactory is the one resolved.
		services.AddSingleton<Microsoft.Extensions.Logging.ILoggerFactory, CustomLoggerFactory>();
		// The true argument makes the Serilog logger get disposed together with the logging
		// provider.
		services.AddLogging(builder => { builder.AddSerilog(baseLogger, true); });

		DorriBex.Mobile.CommonLib.StartUp.ConfigureServices(services, configurationBuilder);
		DorriBex.Mobile.CommonLib.Droid.StartUp.ConfigureServices(services, configurationBuilder);
		// Each call hands one assembly to the static injector for automatic registration.
		_injector.RegisterAuto(services, typeof(DorriBexApp).Assembly);
		_injector.RegisterAuto(services, typeof(global::DorriBex.Mobile.CommonLib.StartUp).Assembly);
		_injector.RegisterAuto(services, typeof(DorriBex.Mobile.CommonLib.Droid.StartUp).Assembly);
		_injector.RegisterAuto(services, typeof(DorriBex.Mobile.Application.User.BusinessLib.StartUp).Assembly);
		_injector.RegisterAuto(services, typeof(BluetoothHardware).Assembly);

		DorriBex.Mobile.Application.User.Common.LoggingFactory.ConfigureServices(services, baseLogger);

		services.AddSingleton<NodaTime.IClock>(NodaTime.SystemClock.Instance);

		// One permissions helper is chosen by API level: S (31) and above, Q (29) to 30, or the
		// oldest helper otherwise; for example, an API 30 device gets Android29PermissionsHelper.
		if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.S)
		{
			services.AddSingleton<Android31PermissionsHelper>();
			// Both interfaces forward to the concrete singleton, so IPermissionsHelper and
			// IPermissionProvider resolve to the same instance.
			services.AddSingleton<IPermissionsHelper>(x => x.GetRequiredService<Android31PermissionsHelper>());
			services.AddSingleton<IPermissionProvider>(x => x.GetRequiredService<Android31PermissionsHelper>());
		}
		else if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.Q)
		{
			services.AddSingleton<Android29PermissionsHelper>();
			services.AddSingleton<IPermissionsHelper>(x => x.GetRequiredService<Android29PermissionsHelper>());
			services.AddSingleton<IPermissionProvider>(x => x.GetRequiredService<Android29PermissionsHelper>());
		}
		else
		{
			services.AddSingleton<Android28PermissionsHelper>();
			services.AddSingleton<IPermissionsHelper>(x => x.GetRequiredService<Android28PermissionsHelper>());
			services.AddSingleton<IPermissionProvider>(x => x.GetRequiredService<Android28PermissionsHelper>());
		}

		DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, configurationBuilder);
		DorriBex.Common.Mobile.TransportLib.StartUp.ConfigureServices(services, configurationBuilder);
		DorriBex.Common.Mobile.Application.UserLib.StartUp.ConfigureServices(services, configurationBuilder);
		global::DorriBex.Mobile.CommonLib.StartUp.ConfigureServices(services, configurationBuilder);
		global::DorriBex.Mobile.CommonLib.Droid.StartUp.ConfigureServices(services, configurationBuilder);

		// Named client whose handler has cookies turned off, so the handler neither stores nor
		// sends cookies by itself, and any Cookie header set on a request is sent as given.
		services.AddHttpClient("DefaultHttpClient").ConfigurePrimaryHttpMessageHandler(() =>
		{
			var httpClientHandler = new HttpClientHandler();
			httpClientHandler.UseCookies = false;
			return httpClientHandler;
		});
	}

	/// <summary>
	/// Runs each library's post-build setup against the finished provider and always returns true.
	/// </summary>
	private bool Configure(IServiceProvider serviceProvider)
	{
		var logger = serviceProvider.GetRequiredService<ILogger<DorriBexApp>>();

		DorriBex.Common.Mobile.TransportLib.StartUp.Configure(serviceProvider);
		// The user library is initialised with the transport serialization binder after the
		// transport library's Configure has run.
		DorriBex.Common.Mobile.Application.UserLib.StartUp.Initialise(serviceProvider.GetRequiredService<DorriBex.Common.TransportLib.Interfaces.ICustomSerializationBinder>());
		global::DorriBex.Mobile.CommonLib.StartUp.Configure(serviceProvider);
		global::DorriBex.Mobile.CommonLib.Droid.StartUp.Configure(serviceProvider);
		DorriBex.Mobile.Application.User.BusinessLib.StartUp.Configure(serviceProvider);
		
		logger.LogDebug("Initialising");

		return true;
	}

	private async Task<bool> Initialise(IServiceProvider serviceProvider)
	{
		var logger = serviceProvider.GetRequiredService<ILogger<DorriBexApp>>();

		// Migration runs first, before the injector's initialisation and the services resolved
		// below.
		CreateOrUpdateDatabase(serviceProvider);
		AppCenterInitialise(serviceProvider);
		await _injector.Initialise(serviceProvider);
		serviceProvider.GetRequiredService<IPushNotificationService>().Initialise();
		var businessSettingsProvider = serviceProvider.GetRequiredService<IBusinessSettingsProvider>();
		var apiService = serviceProvider.GetRequiredService<DorriBex.Mobile.Application.User.Common.IApiService>();
		var logManager = serviceProvider.GetRequiredService<DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging.ILogManager>();
		// Files in the default log directory are uploaded through UploadLogFile and those in the
		// detection-data directory through UploadDetectionLogFile; ProcessNow is called once both
		// are registered.
		logManager.RegisterDefaultDirectory(apiService.UploadLogFile);
		logManager.RegisterDirectory(businessSettingsProvider.DetectionDataLogDirectory, apiService.UploadDetectionLogFile, false);
		logManager.ProcessNow();

		serviceProvider.GetRequiredService<IBusinessService>().OnAppLaunched();

		// Maps is initialised last, with the latest renderer, no callback and the App instance as
		// context.
		MapsInitializer.Initialize(App, MapsInitializer.Renderer.Latest, null);

		return true;
	}

	private void AppCenterInitialise(IServiceProvider serviceProvider)
	{
		// Each crash report gets a text attachment named "Extra" carrying the user, install and
		// DorriBex identifiers from settings.
		Crashes.GetErrorAttachments = report =>
		{
			var builder = new System.Text.StringBuilder();
			// Settings are read while a crash report is being built rather than at startup, so the
			// attachment holds the identifiers current at that moment.
			var settingsProvider = serviceProvider.GetRequiredService<ISettingsRepository>();
			builder.AppendLine($"UserGuid={settingsProvider.User_Guid}");
			builder.AppendLine($"InstallGuid={settingsProvider.InstallGuid}");
			builder.AppendLine($"DorriBexId={settingsProvider.User_DorriBexId}");
			return new[]
			{
				ErrorAttachmentLog.AttachmentWithText(builder.ToString(), "Extra")
			};
		};

		// IsProdEnvironment picks the production or development App Center key, and only Analytics
		// and Crashes are started.
		AppCenter.Start(serviceProvider.GetRequiredService<IAppContext>().IsProdEnvironment ? "APP_CENTER_PROD_APP_SECRET" : "APP_CENTER_DEV_APP_SECRET", typeof(Analytics), typeof(Crashes));
	}

	private static void CreateOrUpdateDatabase(IServiceProvider serviceProvider)
	{
		// Scoped services used by the updater are disposed when the scope ends at the close of
		// this method.
		using var scope = serviceProvider.CreateScope();
		var sqLiteUpdater = scope.ServiceProvider.GetRequiredService<ISQLiteUpdater>();
		// Updates are looked up in this assembly under a prefix made of its name followed by
		// .DAL.DBUpdates.
		sqLiteUpdater.Update(typeof(DorriBexApp).Assembly, typeof(DorriBexApp).Assembly.GetName().Name + ".DAL.DBUpdates.");
	}

	public override void OnTerminate()
	{
		base.OnTerminate();

		var logger = ServiceProvider.GetRequiredService<ILogger<DorriBexApp>>();

		logger.LogInformation("OnTerminate");

		UnregisterActivityLifecycleCallbacks(this);

		var topicPublisher = ServiceProvider.GetRequiredService<ITopicPublisher>();
		topicPublisher.Publish(new AppWillTerminateTopic());
	}

	private static void OnException(object sender, RaiseThrowableEventArgs e)
	{
		System.Console.WriteLine(e.Exception);
	}

	public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
	{
		var logger = ServiceProvider.GetRequiredService<ILogger<DorriBexApp>>();

		logger.LogInformation("OnActivityCreated");

		// ActivityCurrent is set on create, start and resume but never cleared on pause, stop or
		// destroy, so it holds the activity most recently created, started or resumed.
		ServiceProvider.GetRequiredService<IAppContext>().ActivityCurrent = activity;
	}

	public void OnActivityDestroyed(Activity activity)
	{
	}

	public void OnActivityPaused(Activity activity)
	{
	}

	public void OnActivityResumed(Activity activity)
	{
		ServiceProvider.GetRequiredService<IAppContext>().ActivityCurrent = activity;
	}

	public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
	{
	}

	public void OnActivityStarted(Activity activity)
	{
		ServiceProvider.GetRequiredService<IAppContext>().ActivityCurrent = activity;

		// Only the change from 0 to 1 publishes: starting A goes 0 to 1 and sends
		// AppEnteredForegroundTopic, then starting B goes 1 to 2 with no topic.
		if (_activityCount == 0) ServiceProvider.GetRequiredService<ITopicPublisher>().Publish(new AppEnteredForegroundTopic());
		_activityCount++;
	}

	public void OnActivityStopped(Activity activity)
	{
		_activityCount--;

		// Continuing that example, stopping A goes 2 to 1 with no topic, and stopping B goes 1 to
		// 0, which publishes AppEnteredBackgroundTopic.
		if (_activityCount == 0) ServiceProvider.GetRequiredService<ITopicPublisher>().Publish(new AppEnteredBackgroundTopic());
	}
}
