using System.Runtime.CompilerServices;
using Android.Content;
using Android.Gms.Location;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Models;
using DorriBex.Mobile.Application.User.Droid.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.HardwareControllers
{
	/// <summary>
	/// The device's position from the fused location provider: its last known location, asked for
	/// with the same high-accuracy request the map screens make.
	/// </summary>
	[RegisterSingleton<INativeLocationProvider>]
	public class NativeLocationProvider : INativeLocationProvider
	{
		private readonly Context _appContext;

		public NativeLocationProvider(Context appContext)
		{
			_appContext = appContext;

			LocationRequest = LocationRequest.Create();
			LocationRequest.SetInterval(5000L);
			LocationRequest.SetFastestInterval(5000L);
			LocationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
		}

		public LocationRequest LocationRequest { get; }

		/// <summary>
		/// Null when the provider has no location.
		/// </summary>
		public async Task<GeoLocation?> CurrentLocation_Get(
			[CallerFilePath] string callerFilePath = "",
			[CallerLineNumber] long callerLineNumber = -1,
			[CallerMemberName] string callerMember = "")
		{
			var location = await LocationServices.GetFusedLocationProviderClient(_appContext).GetLastLocationAsync();
			return location == null ? null : new GeoLocation(location.Longitude, location.Latitude);
		}
	}
}
