/*
 * Gives the app typed access to its persisted settings, which are kept in a key-value store
 * reached through ISQLiteSettingsRepository. Most properties pass a fixed string key and a default
 * to Value_Get, so a key that was never written reads back as that default, and setters write
 * straight through with Value_Set. Enum values and the colour are stored as ints and cast back on
 * read. The user token, user guid and install guid are also held in fields, and Cache_Clear drops
 * those copies so the next read goes back to the store. A few members build their value from other
 * sources instead: the user's country, the Android Context, or a scoped IDBRepository.
 */
using Android.Content;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using Guids = DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.CommonLib;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Common.SQLiteLib.Interfaces;
using AndroidX.Core.Content;
using NodaTime;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.Mobile.Application.User.Common.Repositories;

/// <summary>
/// The one class is registered as a singleton under each of three interfaces, so its cached fields
/// and locks are shared by every caller that resolves it through one registration.
/// </summary>
[RegisterSingleton<ISettingsRepository>]
[RegisterSingleton<IPermissionSettingsRepository>]
[RegisterSingleton<IBusinessSettingsProvider>]
public class SettingsRepository : ISettingsRepository, IPermissionSettingsRepository, IBusinessSettingsProvider

{
	/// <summary>
	/// Backing store for nearly every property; no value is held here except the three cached
	/// fields further down.
	/// </summary>
	readonly ISQLiteSettingsRepository _dbSettingsRepository;
	/// <summary>
	/// Used only to resolve the Android Context when building the log directory paths.
	/// </summary>
	readonly System.IServiceProvider _serviceProvider;
	/// <summary>
	/// Used to open a fresh scope on each read of DriverDeviceTokens.
	/// </summary>
	readonly IServiceScopeFactory      _factory;

	/// <summary>
	/// The string values, not the constant names, are what is persisted, so changing a string
	/// orphans any value already stored under the old key; for example,
	/// RetryOpenGateDelayAfterO_MS_Key is stored as "RetryOpenGateDelayAfterO".
	/// </summary>
	const string Install_Guid_Key      = "Install_Guid";
	const string User_Token_Key        = "User_Token";
	const string User_Guid_Key         = "User_Guid";
	const string User_Email_Key        = "User_Email";
	const string User_Surname_Key      = "User_Surname";
	const string User_GivenName_Key    = "User_GivenName";
	const string User_Address1_Key     = "User_Address1";
	const string User_Address2_Key     = "User_Address2";
	const string User_PostCode_Key     = "User_PostCode";
	const string User_State_Key        = "User_State";
	const string User_Mobile_Key       = "User_Mobile";
	const string User_Salutation_Key   = "User_Salutation";
	const string User_Country_Key      = "User_Country";
	const string User_DOB_Key          = "User_DOB";
	const string User_DorriBexId_Key      = "User_DorriBexId";
	const string User_RegistrationState_Key = "User_RegistrationState";
	const string User_RequestReview_Key = "User_RequestReview";
	const string User_TermsAccepted_Key = "User_TermsAccepted";
	const string User_AutoDetection_Key = "User_AutoDetection";
	const string User_DisplayDetectionMessage_Key = "User_DisplayDetectionMessage";
	const string User_HideDetectionSwitch_Key = "User_HideDetectionSwitch";
	const string User_DetectionState_Key = "User_DetectionState";

	const string NotificationToken_Token_Key = "NotificationToken_Token";
	const string NotificationToken_Dirtied_Key = "NotificationToken_Dirtied";

	const string ApiUrl_Key                 = "ApiUrl";
	const string DiagnosticLogUploadUrl_Key = "DiagnosticLogUploadUrl";
	const string EventLogUploadUrl_Key      = "EventLogUploadUrl";
	const string SiteInfoUrl_Key            = "SiteInfoUrl";
	const string DetectionLogUrl_Key        = "DetectionLogUrl";

	const string CreditCardInvalidMessageShown_Key = "CreditCardInvalidMessageShown";

	const string RetryOpenGateDelayAfterO_MS_Key = "RetryOpenGateDelayAfterO";
	const string RetryOpenGateDelayAfterN_MS_Key = "RetryOpenGateDelayAfterN";
	const string SiteDistancePrecision_Key       = "SiteDistancePrecision";
	const string SiteDistanceRoundingOffLimit_Km_Key    = "SiteDistanceRoundingOffLimit";
	const string SiteDistanceRange_Meter_Key     = "SiteDistanceRange_Meter";
	const string SiteMaxCount_Key                = "SiteMaxCount";
	const string GateNotRespondingAlertDelay_MS_Key = "GateNotRespondingDelay";
	const string PeriodicSessionsSyncDelay_MS_Key   = "PeriodicSessionsSyncDelay";

	const string PeriodicSyncAllDelay_MS_Key = "PeriodicSyncAllDelay";
	const string DorriBexStatusMonitoringPeriod_MS_Key = "DorriBexStatusMonitoringPeriod";

	const string DoorOpenRetry_MS_Key = "DoorOpenRetry_MS";
	const string DoorNotRespondingAlertDelay_MS_Key = "DoorNotRespondingAlertDelay_MS";
	const string RetryOpenDoorDelayAfterO_MS_Key = "RetryOpenDoorDelayAfterO_MS";

	const string PermissionRequestedBefore_Key = "PermissionRequestedBefore";

	const string Geofences_Key = "Geofences";

	const string LastReviewKey_Key   = "LastReview";
	const string SessionsDirty_Key    = "Session_Dirty";

	const string Environment_Key          = "Environment";
	const string EnvironmentColor_Hex_RRGGBB_Key      = "EnvironmentColor_Hex_RRGGBB";
	const string AppBlacklistedVersion_Key = "AppBlacklistedVersion";

	const string LastKnownVersion_Key = "LastKnownVersion";
	const string LastKnownBuild_Key   = "LastKnownBuild";

	const string LocalNotificationId_Key = "LocalNotificationId";

	/// <summary>
	/// Defaults returned when a key has never been written; millisecond values carry an _MS suffix.
	/// </summary>
	const int DefaultRetryOpenGateDelayAfterO_MS = 30_000;
	const int DefaultRetryOpenGateDelayAfterN_MS = 5_000;
	const int DefaultGateNotRespondingAlertDelay_MS = 3_000;
	const int DefaultSiteDistancePrecision = 1;
	const int DefaultSiteDistanceRoundingOffLimit_Km   = 5;  // Meter 5000
	const int DefaultSiteDistanceRange_Meter = 100_000;
	const int DefaultSiteMaxCount = 300;
	/// <summary>
	/// 30 × 60 × 1,000 = 1,800,000 ms, which is 30 minutes.
	/// </summary>
	const int DefaultPeriodicSyncAllDelay_MS = 30 * 60 * 1_000;
	const int DefaultDorriBexStatusMonitoringPeriod_MS = 2000;
	const int DefaultRetryOpenDoorDelayAfterO_MS = 30_000;
	const int DefaultDoorOpenRetry_MS = 10_000;
	const int DefaultDoorNotRespondingAlertDelay_MS = 3_000;

	/// <summary>
	/// These minimum execution times all return the 2,000 ms constant directly, not the stored
	/// DorriBexStatusMonitoringPeriod_MS setting, so changing that setting does not affect them.
	/// </summary>
	public int Signin_MinExecTime => DefaultDorriBexStatusMonitoringPeriod_MS;
	public int Register_MinExecTime => DefaultDorriBexStatusMonitoringPeriod_MS;
	public int DetailsEdit_MinExecTime => DefaultDorriBexStatusMonitoringPeriod_MS;
	public int CreditCardList_MinExecTime => DefaultDorriBexStatusMonitoringPeriod_MS;
	public int CreditCardEdit_MinExecTime => DefaultDorriBexStatusMonitoringPeriod_MS;
	public int CreditCardAdd_MinExecTime => DefaultDorriBexStatusMonitoringPeriod_MS;
	public int API_Timeout => 15_000;
	public int API_ReadWriteTimeout => 15_000;

	/// <summary>
	/// Fallback URLs used by the getters below when the store has no entry for the key.
	/// </summary>
	string       DefaultApiUrl => "https://mobile.service.example";
	string DefaultDiagnosticLogUploadUrl => "https://log.service.example";
	string      DefaultEventLogUploadUrl => "https://log.service.example";
	string        DefaultDetectionLogUrl => "https://log.service.example";
	string           DefaultSiteInfoUrl => "https://mobile.service.example";
	

	/// <summary>
	/// Guards both the lazy load of _installGuid and its writes, so two threads reading it for the
	/// first time cannot each generate and persist a different guid.
	/// </summary>
	readonly object _installGuidLock = new object();
	Guids.InstallGuid? _installGuid;

	/// <summary>
	/// Serialises reads and writes of the session-dirty flag within this instance. It does not make
	/// a read followed by a write atomic across callers.
	/// </summary>
	object _sessionsDirtyLock = new object();

	public SettingsRepository(ISQLiteSettingsRepository dbSettingsRepository, System.IServiceProvider serviceProvider, IServiceScopeFactory factory)
	{
		_dbSettingsRepository = dbSettingsRepository;
		_serviceProvider      = serviceProvider;
		_factory = factory;
	}

	string _userToken;
	public string User_Token
	{
		get
		{
			// Only a non-empty token is kept as cached, so while the stored token is empty, every
			// read goes back to the store.
			if (string.IsNullOrEmpty(_userToken))
				_userToken = _dbSettingsRepository.Value_Get(User_Token_Key, "");

			// Guarantees callers never see null, even if the store returned null.
			return _userToken ?? "";
		}
		set
		{
			// The cache and the store are updated together; setting null clears the cache, so the
			// next read reloads from the store.
			_userToken = value;
			_dbSettingsRepository.Value_Set(User_Token_Key, value);
		}
	}

	Guids.UserGuid? _userGuid;
	public Guids.UserGuid User_Guid
	{
		get
		{
			// Unlike the token, an Empty guid is cached once read, so later reads skip the store
			// until the setter or Cache_Clear runs.
			if (_userGuid == null)
				_userGuid = _dbSettingsRepository.Value_Get<Guids.UserGuid>(User_Guid_Key, Guids.UserGuid.Empty);

			return _userGuid.Value;
		}
		set
		{
			_userGuid = value;

			_dbSettingsRepository.Value_Set(User_Guid_Key, value);
		}
	}
	public string User_Email
	{
		get => _dbSettingsRepository.Value_Get(User_Email_Key, "");
		set => _dbSettingsRepository.Value_Set(User_Email_Key, value);
	}
	public string User_GivenName
	{
		get => _dbSettingsRepository.Value_Get(User_GivenName_Key, "");
		set => _dbSettingsRepository.Value_Set(User_GivenName_Key, value);
	}
	public string User_Surname
	{
		get => _dbSettingsRepository.Value_Get(User_Surname_Key, "");
		set => _dbSettingsRepository.Value_Set(User_Surname_Key, value);
	}
	public string User_Address
	{
		get => _dbSettingsRepository.Value_Get(User_Address1_Key, "");
		set => _dbSettingsRepository.Value_Set(User_Address1_Key, value);
	}
	public string User_Suburb
	{
		get => _dbSettingsRepository.Value_Get(User_Address2_Key, "");
		set => _dbSettingsRepository.Value_Set(User_Address2_Key, value);
	}
	public string User_PostCode
	{
		get => _dbSettingsRepository.Value_Get(User_PostCode_Key, "");
		set => _dbSettingsRepository.Value_Set(User_PostCode_Key, value);
	}
	public string User_State
	{
		get => _dbSettingsRepository.Value_Get(User_State_Key, "");
		set => _dbSettingsRepository.Value_Set(User_State_Key, value);
	}
	public string User_Mobile
	{
		get => _dbSettingsRepository.Value_Get(User_Mobile_Key, "");
		set => _dbSettingsRepository.Value_Set(User_Mobile_Key, value);
	}
	public CountryEnum User_Country
	{
		// Stored as an int; an int that matches no CountryEnum member still casts without error.
		// The default is Unknown.
		get => (CountryEnum)_dbSettingsRepository.Value_Get(User_Country_Key, (int)CountryEnum.Unknown);
		set => _dbSettingsRepository.Value_Set(User_Country_Key, (int)value);
	}
	public LocalDate User_DateOfBirth
	{
		// LocalDate.MinIsoValue stands for "no date stored".
		get => _dbSettingsRepository.Value_Get(User_DOB_Key, LocalDate.MinIsoValue);
		set => _dbSettingsRepository.Value_Set(User_DOB_Key, value);
	}
	public SalutationEnum User_Salutation
	{
		get => (SalutationEnum)_dbSettingsRepository.Value_Get(User_Salutation_Key, (int)SalutationEnum.Unknown);
		set => _dbSettingsRepository.Value_Set(User_Salutation_Key, (int)value);
	}
	public long User_DorriBexId
	{
		// Defaults to -1 when no ID has been stored.
		get => _dbSettingsRepository.Value_Get(User_DorriBexId_Key, -1L);
		set => _dbSettingsRepository.Value_Set(User_DorriBexId_Key, value);
	}
	public string User_DorriBexId_Formatted
	{
		get
		{
			// The ID is padded with zeros to 12 characters and split into three groups of four;
			// for example, 123456789 becomes "000123456789" and then "0001-2345-6789".
			string full = User_DorriBexId.ToString().PadLeft(12, '0');
			return $"{full.Substring(0, 4)}-{full.Substring(4, 4)}-{full.Substring(8, 4)}";
		}
	}

	public UserRegistrationStateEnum User_RegistrationState
	{
		// With nothing stored, the state reads as UserFound.
		get => (UserRegistrationStateEnum)_dbSettingsRepository.Value_Get(User_RegistrationState_Key, (int)UserRegistrationStateEnum.UserFound);
		set 
		{ 
			// The state is persisted first. Any state other than UserValidationFailed then resets
			// CreditCardInvalidMessageShown, so that flag only survives while the user stays in
			// the failed-validation state.
			_dbSettingsRepository.Value_Set(User_RegistrationState_Key, (int)value);
			if (value != UserRegistrationStateEnum.UserValidationFailed)
				CreditCardInvalidMessageShown = false;
		}
	}
	public bool User_AutoDetection
	{
		get => false;
		set {}
	}
	public bool User_DisplayDetectionMessage
	{
		get => _dbSettingsRepository.Value_Get(User_DisplayDetectionMessage_Key, false);
		set => _dbSettingsRepository.Value_Set(User_DisplayDetectionMessage_Key, value);
	}
	public bool User_HideDetectionSwitch
	{
		// Defaults to true, so the switch starts hidden until something stores false.
		get => _dbSettingsRepository.Value_Get(User_HideDetectionSwitch_Key, true);
		set => _dbSettingsRepository.Value_Set(User_HideDetectionSwitch_Key, value);
	}
	public DetectionStateEnum DetectionState
	{
		// Defaults to DisabledByUser when no state has been stored.
		get => (DetectionStateEnum)_dbSettingsRepository.Value_Get(User_DetectionState_Key, (int)DetectionStateEnum.DisabledByUser);
		set => _dbSettingsRepository.Value_Set(User_DetectionState_Key, (int)value);
	}
	public bool User_ShowOnStreet
	{
		get => true;
		set { }
	}
	public bool User_RequestReview
	{
		get => _dbSettingsRepository.Value_Get(User_RequestReview_Key, false);
		set => _dbSettingsRepository.Value_Set(User_RequestReview_Key, value);
	}
	public bool User_TermsAccepted
	{
		get => _dbSettingsRepository.Value_Get(User_TermsAccepted_Key, false);
		set => _dbSettingsRepository.Value_Set(User_TermsAccepted_Key, value);
	}
	public virtual Guids.InstallGuid InstallGuid
	{
		get
		{
			// A fast check outside the lock skips locking once a non-empty guid is cached. The
			// check is repeated inside the lock because another thread may have loaded the guid in
			// the meantime.
			if (_installGuid == null || _installGuid == Guids.InstallGuid.Empty)
			{
				lock(_installGuidLock)
				{
					// The stored guid is tried first; Empty in the store counts the same as a
					// missing entry.
					if (_installGuid == null || _installGuid == Guids.InstallGuid.Empty)
						_installGuid = _dbSettingsRepository.Value_Get(Install_Guid_Key, Guids.InstallGuid.Empty);
					// If the store still had nothing, a new guid is generated and persisted at
					// once, so it stays the same across restarts.
					if (_installGuid == null || _installGuid == Guids.InstallGuid.Empty)
					{
						_installGuid = Guids.InstallGuid.NewGuid();
						_dbSettingsRepository.Value_Set(Install_Guid_Key, _installGuid.Value);
					}
				}
			}
			// After the block above the field is set, but the null-coalesce keeps the non-nullable
			// return well-defined.
			return _installGuid ?? Guids.InstallGuid.Empty;
		}
		set
		{
			// Writing Empty here means the next read will generate and store a new guid.
			lock(_installGuidLock)
			{
				_installGuid = value;
				_dbSettingsRepository.Value_Set(Install_Guid_Key, value);
			}
		}
	}
	public virtual string NotificationToken_Token
	{
		get => _dbSettingsRepository.Value_Get(NotificationToken_Token_Key, "");
		set => _dbSettingsRepository.Value_Set(NotificationToken_Token_Key, value);
	}
	public virtual bool NotificationToken_Dirtied
	{
		// Defaults to true, so a token that was never written is treated as dirty.
		get => _dbSettingsRepository.Value_Get(NotificationToken_Dirtied_Key, true);
		set => _dbSettingsRepository.Value_Set(NotificationToken_Dirtied_Key, value);
	}

	public string ApiServiceUrl
	{
		get => _dbSettingsRepository.Value_Get(ApiUrl_Key, DefaultApiUrl);
		set => _dbSettingsRepository.Value_Set(ApiUrl_Key, value);
	}
	public string DiagnosticLogUploadUrl
	{
		get => _dbSettingsRepository.Value_Get(DiagnosticLogUploadUrl_Key, DefaultDiagnosticLogUploadUrl);
		set => _dbSettingsRepository.Value_Set(DiagnosticLogUploadUrl_Key, value);
	}
	public string EventLogUploadUrl
	{
		get => _dbSettingsRepository.Value_Get(EventLogUploadUrl_Key, DefaultEventLogUploadUrl);
		set => _dbSettingsRepository.Value_Set(EventLogUploadUrl_Key, value);
	}
	public string SiteInfoUrl
	{
		get => _dbSettingsRepository.Value_Get(SiteInfoUrl_Key, DefaultSiteInfoUrl);
		set => _dbSettingsRepository.Value_Set(SiteInfoUrl_Key, value);
	}
	public string Environment
	{
		get => _dbSettingsRepository.Value_Get(Environment_Key, "");
		set => _dbSettingsRepository.Value_Set(Environment_Key, value);
	}
	public uint EnvironmentColor_Hex_RRGGBB
	{
		// Stored as int because the store is read as int. In the default unchecked context,
		// casting to int and back to uint keeps the bit pattern, so an RRGGBB value such as
		// 0xFF8800 round-trips unchanged. The default is 0.
		get => (uint)_dbSettingsRepository.Value_Get(EnvironmentColor_Hex_RRGGBB_Key, 0);
		set => _dbSettingsRepository.Value_Set(EnvironmentColor_Hex_RRGGBB_Key, (int)value);
	}
	public string App_BlacklistedVersion
	{
		get => _dbSettingsRepository.Value_Get(AppBlacklistedVersion_Key, "");
		set => _dbSettingsRepository.Value_Set(AppBlacklistedVersion_Key, value);
	}
	public string DetectionLogUrl
	{
		get => _dbSettingsRepository.Value_Get(DetectionLogUrl_Key, DefaultDetectionLogUrl);
		set => _dbSettingsRepository.Value_Set(DetectionLogUrl_Key, value);
	}
	/// <summary>
	/// Reset to false by the User_RegistrationState setter whenever the state is anything other
	/// than UserValidationFailed.
	/// </summary>
	public bool CreditCardInvalidMessageShown 
	{
		get => _dbSettingsRepository.Value_Get(CreditCardInvalidMessageShown_Key, false);
		set => _dbSettingsRepository.Value_Set(CreditCardInvalidMessageShown_Key, value);
	}
	public string HelpCenter_PhoneNumber
	{
		get
		{
			// The help-centre number depends on User_Country, which is read from the store on each
			// comparison: USA and Australia each have their own number, and every other country,
			// including Unknown, falls back to the last one.
			if (User_Country == CountryEnum.USA)
				return "+15555550100";
			if (User_Country == CountryEnum.Australia)
				return "+61255550100";
			return "+15555550199";
		}
	}
	public string HelpCenter_Email
	{
		get
		{
			// For any country other than USA or Australia, the fallback address is the same one
			// returned for USA.
			if (User_Country == CountryEnum.USA)
				return "support@help-us.example";
			if (User_Country == CountryEnum.Australia)
				return "support@help-au.example";
			return "support@help-us.example";
		}
	}
	public int RetryOpenGateDelayAfterO_MS
	{
		// The gate and door timing settings below all follow the same pattern: the stored int if
		// present, otherwise the matching Default constant.
		get => _dbSettingsRepository.Value_Get(RetryOpenGateDelayAfterO_MS_Key, DefaultRetryOpenGateDelayAfterO_MS);
		set => _dbSettingsRepository.Value_Set(RetryOpenGateDelayAfterO_MS_Key, value);
	}
	public int RetryOpenGateDelayAfterN_MS
	{
		get => _dbSettingsRepository.Value_Get(RetryOpenGateDelayAfterN_MS_Key, DefaultRetryOpenGateDelayAfterN_MS);
		set => _dbSettingsRepository.Value_Set(RetryOpenGateDelayAfterN_MS_Key, value);
	}
	public int SiteDistancePrecision
	{
		get => _dbSettingsRepository.Value_Get(SiteDistancePrecision_Key, DefaultSiteDistancePrecision);
		set => _dbSettingsRepository.Value_Set(SiteDistancePrecision_Key, value);
	}
	public int SiteDistanceRoundingOffLimit_Km
	{
		// The unit is kilometres; the default of 5 km equals 5,000 m.
		get => _dbSettingsRepository.Value_Get(SiteDistanceRoundingOffLimit_Km_Key, DefaultSiteDistanceRoundingOffLimit_Km);
		set => _dbSettingsRepository.Value_Set(SiteDistanceRoundingOffLimit_Km_Key, value);
	}
	public int SiteDistanceRange_Meter
	{
		get => _dbSettingsRepository.Value_Get(SiteDistanceRange_Meter_Key, DefaultSiteDistanceRange_Meter);
		set => _dbSettingsRepository.Value_Set(SiteDistanceRange_Meter_Key, value);
	}
	public int SiteMaxCount
	{
		get => _dbSettingsRepository.Value_Get(SiteMaxCount_Key, DefaultSiteMaxCount);
		set => _dbSettingsRepository.Value_Set(SiteMaxCount_Key, value);
	}
	public int GateNotRespondingAlertDelay_MS
	{
		get => _dbSettingsRepository.Value_Get(GateNotRespondingAlertDelay_MS_Key, DefaultGateNotRespondingAlertDelay_MS);
		set => _dbSettingsRepository.Value_Set(GateNotRespondingAlertDelay_MS_Key, value);
	}
	public int PeriodicSessionsSyncDelay_MS
	{
		get
		{
			string email = User_Email;
			if (email.Contains("northwind", StringComparison.OrdinalIgnoreCase))
				return 60_000;
			if (email.Contains("dorribex", StringComparison.OrdinalIgnoreCase))
				return 60_000;
			if (email.Contains("qrx", StringComparison.OrdinalIgnoreCase))
				return 60_000;
			if (email.StartsWith("pilot", StringComparison.OrdinalIgnoreCase))
				return 60_000;
			if (email.Contains("tester", StringComparison.OrdinalIgnoreCase))
				return 60_000;
			return 0;
		}
		set => _dbSettingsRepository.Value_Set(PeriodicSessionsSyncDelay_MS_Key, value);
	}
	public int PeriodicSyncAllDelay_MS
	{
		// Always returns the 30-minute constant.
		get => DefaultPeriodicSyncAllDelay_MS;
		set => _dbSettingsRepository.Value_Set(PeriodicSyncAllDelay_MS_Key, value);
	}
	public int DorriBexStatusMonitoringPeriod_MS
	{
		get => _dbSettingsRepository.Value_Get(DorriBexStatusMonitoringPeriod_MS_Key, DefaultDorriBexStatusMonitoringPeriod_MS);
		set => _dbSettingsRepository.Value_Set(DorriBexStatusMonitoringPeriod_MS_Key, value);
	}
	public int DoorOpenRetry_MS
	{
		get => _dbSettingsRepository.Value_Get(DoorOpenRetry_MS_Key, DefaultDoorOpenRetry_MS);
		set => _dbSettingsRepository.Value_Set(DoorOpenRetry_MS_Key, value);
	}
	public int RetryOpenDoorDelayAfterO_MS
	{
		get => _dbSettingsRepository.Value_Get(RetryOpenDoorDelayAfterO_MS_Key, DefaultRetryOpenDoorDelayAfterO_MS);
		set => _dbSettingsRepository.Value_Set(RetryOpenDoorDelayAfterO_MS_Key, value);
	}
	public int DoorNotRespondingAlertDelay_MS
	{
		get => _dbSettingsRepository.Value_Get(DoorNotRespondingAlertDelay_MS_Key, DefaultDoorNotRespondingAlertDelay_MS);
		set => _dbSettingsRepository.Value_Set(DoorNotRespondingAlertDelay_MS_Key, value);
	}
	public bool SessionDirty
	{
		get
		{
			lock(_sessionsDirtyLock)
			{
				// With no stored value, sessions read as dirty, so a fresh install starts out
				// dirty.
				return _dbSettingsRepository.Value_Get(SessionsDirty_Key, true);
			}
		}
		set
		{
			lock(_sessionsDirtyLock)
			{
				_dbSettingsRepository.Value_Set(SessionsDirty_Key, value);
			}
		}
	}

	/// <summary>
	/// Each permission gets its own key: the base key, an underscore, then the permission string,
	/// e.g. "PermissionRequestedBefore_android.permission.CAMERA". A permission that was never
	/// recorded reads as false.
	/// </summary>
	public bool PermissionRequestedBefore_Get(string permission) =>
		_dbSettingsRepository.Value_Get(PermissionRequestedBefore_Key + "_" + permission, false);
	public void PermissionRequestedBefore_Set(string permission, bool value) =>
		_dbSettingsRepository.Value_Set(PermissionRequestedBefore_Key + "_" + permission, value);

	public string LastKnownVersion
	{
		get => _dbSettingsRepository.Value_Get(LastKnownVersion_Key, "");
		set => _dbSettingsRepository.Value_Set(LastKnownVersion_Key, value);
	}
	public string LastKnownBuild
	{
		get => _dbSettingsRepository.Value_Get(LastKnownBuild_Key, "");
		set => _dbSettingsRepository.Value_Set(LastKnownBuild_Key, value);
	}
	public int LocalNotificationId
	{
		get => _dbSettingsRepository.Value_Get(LocalNotificationId_Key, 0);
		set => _dbSettingsRepository.Value_Set(LocalNotificationId_Key, value);
	}

	/// <summary>
	/// Only these three values are held in memory; every other property reads the store on each
	/// access, so nothing else needs clearing. Call this after the store has been changed by some
	/// other path, so the next reads reload from it.
	/// </summary>
	public void Cache_Clear()
	{
		// The lock matches the one used by InstallGuid, so a reload in progress cannot overwrite
		// this reset halfway through. The token and user guid have no lock.
		lock(_installGuidLock)
			_installGuid = null;
		_userToken = null;
		_userGuid = null;
	}

	public Instant LastReview
	{
		// Instant.MinValue means no review has been recorded.
		get => _dbSettingsRepository.Value_Get(LastReviewKey_Key, Instant.MinValue);
		set => _dbSettingsRepository.Value_Set(LastReviewKey_Key, value);
	}

	public string LogDirectory
	{
		get
		{
			// The Context is resolved on every read; GetRequiredService throws if none is
			// registered.
			var ctx = _serviceProvider.GetRequiredService<Context>();
			var dataDir = ContextCompat.GetDataDir(ctx);
			// Builds the path as "<app data dir>/Logs". If the platform returns no data directory,
			// an IOException is thrown rather than an empty path being returned; the directory
			// itself is not created here.
			if (dataDir != null)
				return dataDir.AbsolutePath + "/Logs";
			throw new IOException("Log directory not available.");
		}
	}

	public string DetectionDataLogDirectory
	{
		get
		{
			var ctx = _serviceProvider.GetRequiredService<Context>();
			var dataDir = ContextCompat.GetDataDir(ctx);
			if (dataDir != null)
				return dataDir.AbsolutePath + "/DetectionLogs";
			throw new IOException("Log directory not available.");
		}
	}
	
	public List<string> DriverDeviceTokens
	{
		get 
		{
			// A new list is built on each read, so callers may change it freely; it is empty when
			// there are no device rows.
			var returnValue = new List<string>();
			// This singleton opens its own scope so the IDBRepository resolved inside has a scope
			// to live in. The scope is disposed once the tokens have been copied into the list, so
			// no DriverDeviceDO objects leave this getter.
			using (var scope = _factory.CreateScope())
			{
				var _dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
				foreach (DriverDeviceDO tokenDO in _dbRepository.DriverDevice_GetAll())
				{
					returnValue.Add(tokenDO.Token);
				}
			}
			return returnValue;
		}
	}
}
