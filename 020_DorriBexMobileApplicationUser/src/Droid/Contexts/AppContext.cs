/*
 * Serves as the app's Android context singleton, registered under four interfaces. It exposes the
 * package version and build, device and OS details, API-level checks, and flags derived from
 * settings. Version and Build are read once, in the constructor, from the application context's
 * package info. The settings-based flags are recomputed on every read, so they follow later
 * settings changes. GetBasicAppInfo resolves its repositories from the service provider on each
 * call rather than at construction.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;
using NodaTime;

namespace DorriBex.Mobile.Application.User.Droid.Contexts
{
	[RegisterSingleton<IAppContext>]
	[RegisterSingleton<IAppContextBase>]
	[RegisterSingleton<IAppState>]
	[RegisterSingleton<IPlatformDetails>]
	public class AppContext : IAppContext, IAppState, IPlatformDetails, IAutoInitialise
	{
		private readonly ISettingsRepository _settingsRepository;
		private readonly IServiceProvider _serviceProvider;

		public string Version { get; private set; } = "";
		public string Build { get; private set; } = "";

		public string AppCenterSecret { get; private set; } = "";

		public AppContext(
			ISettingsRepository settingsRepository,
			IServiceProvider serviceProvider)
		{
			_settingsRepository = settingsRepository;
			_serviceProvider = serviceProvider;
			Initialise(Android.App.Application.Context);
		}

		/// <summary>
		/// Version and Build stay empty strings when the package name or package info is
		/// unavailable. API 28 and later read LongVersionCode; older levels fall back to
		/// VersionCode, whose obsolete warning is suppressed around that one line.
		/// </summary>
		private void Initialise(Context context)
		{
			if (context.PackageName != null)
			{
				PackageInfo pInfo = context.PackageManager?.GetPackageInfo(context.PackageName, 0);
				if (pInfo != null)
				{
					Version = pInfo.VersionName ?? "";
					if (IsApi28Plus)
					{
						Build = pInfo.LongVersionCode.ToString();
					}
					else
					{
#pragma warning disable 618
						Build = pInfo.VersionCode.ToString();
#pragma warning restore 618
					}
				}
			}
		}

		/// <summary>
		/// Any non-blank token counts as logged in; a null, empty or whitespace-only token does
		/// not.
		/// </summary>
		public bool UserLoggedIn => !string.IsNullOrWhiteSpace(_settingsRepository.User_Token);

		/// <summary>
		/// This is an exact, case-sensitive comparison against the Version captured at
		/// construction.
		/// </summary>
		public bool CurrentAppVersionBlacklisted => _settingsRepository.App_BlacklistedVersion == Version;
		public bool CreditCardInvalid => _settingsRepository.User_RegistrationState == UserRegistrationStateEnum.PaymentError;

		public Activity ActivityCurrent { get; set; }

		public MainActivity MainActivity { get; set; }

		/// <summary>
		/// A null or empty Environment setting means production; any other value marks a
		/// non-production environment.
		/// </summary>
		public bool IsProdEnvironment => string.IsNullOrEmpty(_settingsRepository.Environment);

		public bool AppInForeground
		{
			get
			{
				// GetMyMemoryState fills the info object for this process, and both Foreground and
				// Visible importance count as in the foreground.
				var appProcessInfo = new ActivityManager.RunningAppProcessInfo();
				ActivityManager.GetMyMemoryState(appProcessInfo);
				return (appProcessInfo.Importance == Importance.Foreground || appProcessInfo.Importance == Importance.Visible);
			}
		}

		public int APILevel => (int) Android.OS.Build.VERSION.SdkInt;

		public DeviceTypeEnum Platform => DeviceTypeEnum.Android;

		public bool IsAndroid => true;

		public bool IsiOS => false;

		public string HardwareModel => Android.OS.Build.Model;

		public string HardwareVersion => Android.OS.Build.Hardware;

		public string DeviceManufacturer => Android.OS.Build.Manufacturer;

		public string SystemVersion => Android.OS.Build.VERSION.Release;

		/// <summary>
		/// Joins manufacturer and model with one space, the same pair that GetBasicAppInfo reports.
		/// </summary>
		public string DeviceDetails => DeviceManufacturer + " " + HardwareModel;

		public IProgressView ProgressDialog_Current { get; set; }

        /// <summary>
        /// Returns five localised lines in a fixed order: user name, app version, database version,
        /// current time, device. Each line is its label followed directly by the value, except the
        /// database version, which has a space in between. The time uses a 12-hour clock with the
        /// culture's AM/PM designator, so 15:07 shows as 03:07 PM, followed by the system default
        /// Tzdb zone.
        /// </summary>
        public string[] GetBasicAppInfo()
        {
			var localisationRepository = _serviceProvider.GetRequiredService<ILocalisationRepository>();
            var dbRepo = _serviceProvider.GetRequiredService<IDBRepository>();

            string userInfo = $"{localisationRepository.AppInfo_UserNameLabel}{_settingsRepository.User_GivenName}";
            string appInfo = $"{localisationRepository.AppInfo_AppVersionLabel}{Version}";
			string currentTime = $"{localisationRepository.AppInfo_CurrentTimeLabel}{DateTime.Now:hh:mm tt} {DateTimeZoneProviders.Tzdb.GetSystemDefault()}";
            string deviceInfo = $"{localisationRepository.AppInfo_DeviceDetailsLabel}{DeviceManufacturer} {HardwareModel}";
            string appDatabaseVersionInfo = $"{localisationRepository.AppInfo_AppDBVersionLabel} {dbRepo.CurrentDBVersion}";

            return new string[] { userInfo, appInfo, appDatabaseVersionInfo, currentTime, deviceInfo };
        }

		/// <summary>
		/// These SupportedOSPlatformGuard attributes let the platform compatibility analyzer treat
		/// code inside a true check of the property as allowed to call APIs of the listed Android
		/// versions.
		/// </summary>
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android30.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android31.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android32.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android33.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android34.0")]
		public bool IsApi30Plus => APILevel >= 30;

		[System.Runtime.Versioning.SupportedOSPlatformGuard("android28.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android29.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android30.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android31.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android32.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android33.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android34.0")]
		public bool IsApi28Plus => APILevel >= 28;

		[System.Runtime.Versioning.SupportedOSPlatformGuard("android31.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android32.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android33.0")]
		[System.Runtime.Versioning.SupportedOSPlatformGuard("android34.0")]
		public bool IsApi31Plus => APILevel >= 31;
	}
}
