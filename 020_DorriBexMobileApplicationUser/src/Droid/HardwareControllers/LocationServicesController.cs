/*
 * Tracks whether device location services are on and lets an activity ask the user to turn them
 * on. TryEnableLocations checks the native provider's location request against the Play services
 * settings client. When that check fails with a resolvable status, it launches the system
 * resolution screen through the activity and waits on a TaskCompletionSource that
 * OnLocationSettingsResolutionResult completes. Separately, a dynamic broadcast receiver for
 * location mode changes publishes a LocationServicesStateChangeTopic whenever the computed state
 * differs from the last one seen. Initialise must have run before TryEnableLocations, which
 * otherwise throws.
 */
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Microsoft.Extensions.Logging;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using Provider = Android.Provider;

namespace DorriBex.Mobile.Application.User.Droid.HardwareControllers
{
	[RegisterSingleton<INativeLocationServicesController>]
	[RegisterSingleton<ILocationServicesController>]
	public class LocationServicesController : INativeLocationServicesController, IAutoInitialise
	{
		private readonly IGeneralLogger _generalLogger;
		private readonly ITopicPublisher _topicPublisher;
		private readonly Context _appContext;
		private readonly INativeLocationProvider _nativeLocationProvider;
		private readonly IPlatformDetails _platformDetails;
		private bool _initialised;
		/// <summary>
		/// Each resolution attempt replaces this source, so a result completes the most recent
		/// wait.
		/// </summary>
		private TaskCompletionSource<bool> _locationSettingResolutionResultTcs;
		private DorriBex.Mobile.CommonLib.Droid.BroadcastReceivers.DynamicBroadcastReceiver _broadcastReceiver;
		/// <summary>
		/// This is null until the first mode-change broadcast, so that first broadcast always
		/// publishes.
		/// </summary>
		private LocationServicesStateEnum? _lastState;


		public LocationServicesController(
			IGeneralLogger generalLogger,
			ITopicPublisher topicPublisher,
			Context appContext,
			INativeLocationProvider nativeLocationProvider,
			IPlatformDetails platformDetails)
		{
			_generalLogger = generalLogger;
			_topicPublisher = topicPublisher;
			_appContext = appContext;
			_nativeLocationProvider = nativeLocationProvider;
			_platformDetails = platformDetails;
		}

		/// <summary>
		/// Initialise is idempotent: later calls return true without creating a second receiver.
		/// </summary>
		private bool Initialise()
		{
			if (_initialised)
			{
				return true;
			}

			_broadcastReceiver = new DorriBex.Mobile.CommonLib.Droid.BroadcastReceivers.DynamicBroadcastReceiver(
				_appContext,
				new IntentFilter(LocationManager.ModeChangedAction),
				DynamicBroadcastReceiver_OnReceive);

			return _initialised = true;
		}

		/// <summary>
		/// Will return true if location services are already enabled, or if they are successfully enabled by user.
		/// </summary>
		public async Task<bool> TryEnableLocations(ActivityBase activity)
		{
			RequireInitialised();

			// A null exception means the current settings already satisfy the request.
			ApiException exception = await VerifyLocationRequest(_nativeLocationProvider.LocationRequest);
			if (exception == null)
			{
				return true;
			}

			return await HandleLocationSettingsException(activity, exception);
		}

		/// <summary>
		/// Only ResolutionRequired leads to a prompt; any other status code returns false at once.
		/// A failed cast, or a failure starting the resolution screen, is logged and also returns
		/// false. Otherwise the returned task stays pending until
		/// OnLocationSettingsResolutionResult is called.
		/// </summary>
		private async Task<bool> HandleLocationSettingsException(
			ActivityBase activity, ApiException exception)
		{
			// Check if exception can be resolved
			if (exception.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
			{
				try
				{
					var resolvableApiException = (ResolvableApiException) exception;

					// Prepare to wait for location settings resolution
					_locationSettingResolutionResultTcs = new TaskCompletionSource<bool>();

					// Start resolution activity and wait for result
					activity.StartResolutionForResult(resolvableApiException, ActivityBase.REQUEST_CODE_RESOLUTION_FOR_LOCATION_RESULT);
					return await _locationSettingResolutionResultTcs.Task;
				}
				catch (Exception sendIntentEx)
				{
					// Ignore exception, returning false after this
					_generalLogger.LogError(
						"Location settings resolution failed with {Exception}", sendIntentEx.Message);
				}
			}

			return false;
		}

		private async Task<ApiException> VerifyLocationRequest(LocationRequest locationRequest)
		{
			try
			{
				var locationSettingsRequest = new LocationSettingsRequest.Builder()
					.AddLocationRequest(locationRequest)
					.Build();

				// The settings client throws ApiException when the settings do not satisfy the
				// request; other exception types are not caught here.
				await LocationServices.GetSettingsClient(_appContext).CheckLocationSettingsAsync(locationSettingsRequest);
				return null;
			}
			catch (ApiException exception)
			{
				_generalLogger.LogError("Location request verification failed with {Exception}", exception.Message);
				return exception;
			}
		}

		public void OnLocationSettingsResolutionResult(bool locationEnabled)
		{
			// Does nothing when no attempt has started, and TrySetResult ignores repeat results
			// for an attempt that is already completed.
			_locationSettingResolutionResultTcs?.TrySetResult(locationEnabled);
		}

		public LocationServicesStateEnum State_Get()
		{
			// Below API 28 the Secure LocationMode setting is read. A value of 0 (off) or an
			// absent setting gives Disabled, and any other mode gives Enabled.
			if (_platformDetails.APILevel < 28)
			{
				var mode = Provider.Settings.Secure.GetInt(_appContext.ContentResolver, Provider.Settings.Secure.LocationMode, 0);
				return mode == 0 ? LocationServicesStateEnum.Disabled : LocationServicesStateEnum.Enabled;
			}

			// We must have at least Pie as older versions are handled above
			var system = (LocationManager)_appContext.GetSystemService(Context.LocationService);
			// A missing LocationManager service is reported as Disabled.
			return system != null && system.IsLocationEnabled ? LocationServicesStateEnum.Enabled : LocationServicesStateEnum.Disabled;
		}

		public void DynamicBroadcastReceiver_OnReceive(Context context, Intent intent)
		{
			if (intent == null)
			{
				return;
			}

			if (intent.Action == LocationManager.ModeChangedAction)
			{
				LocationServicesStateEnum state = State_Get();
				// For example, a last state of Enabled and a new state of Disabled publishes one
				// topic, while a repeated Disabled broadcast publishes nothing.
				if (_lastState != state)
				{
					_lastState = state;
					_topicPublisher.Publish(new LocationServicesStateChangeTopic(state));
				}
			}
		}
		/// <summary>
		/// Throws NullReferenceException naming the caller. The file part is the caller path cut at
		/// its first dot, so /src/LocationServicesController.cs becomes
		/// /src/LocationServicesController.
		/// </summary>
		private void RequireInitialised(
			[CallerMemberName] string callerMemberName = "",
			[CallerFilePath] string callerFilePath = "")
		{
			if (!_initialised)
			{
				throw new NullReferenceException(
					$"{callerFilePath.Split('.')[0]} not initialized. Call Initialise before calling {callerMemberName}");
			}
		}
	}
}
