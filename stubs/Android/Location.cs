// Stand-in for Google Play services' location API (Android.Gms.Location): the fused location provider answers
// the device's position from $DORRIBEX_ANDROID_LOCATION ("lat,lon", default "0,0"; a value that does not parse
// means no fix), read at each request: the last location, and one update per request to the callback (the
// app's requests ask for one). The settings check passes while the location manager is enabled.
using System.Globalization;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Locations;
using Android.OS;

namespace Android.Gms.Location
{
    public static class LocationServices
    {
        public static IFusedLocationProviderClient GetFusedLocationProviderClient(Context context) => new FusedLocationProviderClient();
        public static SettingsClient GetSettingsClient(Context context) => new SettingsClient(context);

        /// <summary>The position the setting gives, or null.</summary>
        internal static Android.Locations.Location Fix()
        {
            var parts = (Environment.GetEnvironmentVariable("DORRIBEX_ANDROID_LOCATION") ?? "0,0").Split(',');
            return parts.Length == 2
                && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lon)
                ? new Android.Locations.Location("fused") { Latitude = lat, Longitude = lon }
                : null;
        }
    }

    public interface IFusedLocationProviderClient
    {
        Task<Android.Locations.Location> GetLastLocationAsync();
        Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper = null);
    }

    internal sealed class FusedLocationProviderClient : Java.Lang.Object, IFusedLocationProviderClient
    {
        public Task<Android.Locations.Location> GetLastLocationAsync() => Task.FromResult(LocationServices.Fix());

        /// <summary>The callback gets the fix on the looper's thread (the UI thread when none is given).</summary>
        public Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper = null)
        {
            if (LocationServices.Fix() is { } fix)
                new Handler(looper ?? Looper.MainLooper).Post(() => callback.OnLocationResult(new LocationResult(fix)));
            return Task.CompletedTask;
        }
    }

    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;

        public static LocationRequest Create() => new LocationRequest();

        public LocationRequest SetInterval(long millis) => this;
        public LocationRequest SetFastestInterval(long millis) => this;
        public LocationRequest SetNumUpdates(int numUpdates) => this;
        public LocationRequest SetPriority(int priority) => this;
    }

    public class LocationResult : Java.Lang.Object
    {
        public LocationResult(Android.Locations.Location location) { LastLocation = location; }
        public Android.Locations.Location LastLocation { get; }
    }

    public class LocationCallbackResultEventArgs : EventArgs
    {
        public LocationCallbackResultEventArgs(LocationResult result) { Result = result; }
        public LocationResult Result { get; }
    }

    public class LocationCallback : Java.Lang.Object
    {
        public event EventHandler<LocationCallbackResultEventArgs> LocationResult;

        public virtual void OnLocationResult(Android.Gms.Location.LocationResult result) =>
            LocationResult?.Invoke(this, new LocationCallbackResultEventArgs(result));
    }

    public static class LocationSettingsStatusCodes
    {
        public const int ResolutionRequired = 6;
    }

    public class LocationSettingsRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder AddLocationRequest(LocationRequest request) => this;
            public LocationSettingsRequest Build() => new LocationSettingsRequest();
        }
    }

    public class LocationSettingsResponse : Java.Lang.Object
    {
    }

    public class SettingsClient : Java.Lang.Object
    {
        private readonly Context _context;
        internal SettingsClient(Context context) { _context = context; }

        /// <summary>Passes while location is on; else fails with ResolutionRequired, as the device would ask to turn it on.</summary>
        public Task<LocationSettingsResponse> CheckLocationSettingsAsync(LocationSettingsRequest request) =>
            _context.GetSystemService(Context.LocationService) is LocationManager { IsLocationEnabled: false }
                ? Task.FromException<LocationSettingsResponse>(new ResolvableApiException(LocationSettingsStatusCodes.ResolutionRequired, "Location is off"))
                : Task.FromResult(new LocationSettingsResponse());
    }
}
