// Stand-in for Android.Locations: a location fix (what fused location hands the app) and the location
// manager, whose location setting is on.
namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }

        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string ModeChangedAction = "android.location.MODE_CHANGED";

        public bool IsLocationEnabled => true;
    }
}
