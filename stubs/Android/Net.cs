// Stand-in for Android.Net: connectivity as the host sets it (Host.SetConnected; connected by default), and Uri.
using Android.App;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        /// <summary>The active network, or null when the device is offline (as Android gives it).</summary>
        public NetworkInfo ActiveNetworkInfo => Host.Connected ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => Host.Connected;
        public bool IsConnectedOrConnecting => Host.Connected;
    }

    public class Uri : Java.Lang.Object
    {
        private readonly string _text;
        private Uri(string text) { _text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Scheme => _text.Split(':')[0];
        public string Host => System.Uri.TryCreate(_text, UriKind.Absolute, out var u) ? u.Host : null;
        public string Path => System.Uri.TryCreate(_text, UriKind.Absolute, out var u) ? System.Uri.UnescapeDataString(u.AbsolutePath) : null;
        public IList<string> PathSegments => Path?.Split('/', StringSplitOptions.RemoveEmptyEntries) ?? [];
        public string GetQueryParameter(string key) =>
            System.Uri.TryCreate(_text, UriKind.Absolute, out var u) ? System.Web.HttpUtility.ParseQueryString(u.Query)[key] : null;
        public override string ToString() => _text;
    }
}
