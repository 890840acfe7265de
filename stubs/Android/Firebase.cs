// Stand-in for Firebase (FirebaseApp) and Firebase Cloud Messaging (Firebase.Messaging). The device's token is
// made once and kept in $DORRIBEX_ANDROID_HOME/firebase-token, as the device keeps it; GetToken hands it out.
// The host's part (not Firebase API): FirebaseMessaging.Send(message) delivers a push message to the app's
// FirebaseMessagingService (the app's subclass, created as Android creates the service) off the UI thread, as
// Firebase does, and waits for it.
using Android.App;
using Android.Content;
using Android.Util;

namespace Firebase
{
    public sealed class FirebaseOptions : Java.Lang.Object
    {
        public string ProjectId { get; private init; }

        public sealed class Builder : Java.Lang.Object
        {
            private string _projectId;
            public Builder SetApiKey(string value) => this;
            public Builder SetProjectId(string value) { _projectId = value; return this; }
            public Builder SetApplicationId(string value) => this;
            public Builder SetDatabaseUrl(string value) => this;
            public Builder SetGcmSenderId(string value) => this;
            public Builder SetStorageBucket(string value) => this;
            public FirebaseOptions Build() => new FirebaseOptions { ProjectId = _projectId };
        }
    }

    public sealed class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp InitializeApp(Context context, FirebaseOptions options)
        {
            Log.Info("FirebaseApp", $"initialised for project {options.ProjectId}");
            return new FirebaseApp();
        }
    }
}

namespace Firebase.Messaging
{
    public sealed class FirebaseMessaging : Java.Lang.Object
    {
        private static readonly object _lock = new();

        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        /// <summary>A completed task whose result's ToString() is the device's token.</summary>
        public Android.Gms.Tasks.Task GetToken()
        {
            string token;
            lock (_lock)
            {
                var file = Path.Combine(Host.Home, "firebase-token");
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(Host.Home);
                    File.WriteAllText(file, Convert.ToHexString(Guid.NewGuid().ToByteArray()).ToLowerInvariant());
                }
                token = File.ReadAllText(file).Trim();
            }
            var source = new Android.Gms.Tasks.TaskCompletionSource();
            source.SetResult(new Token(token));
            return source.Task;
        }

        /// <summary>(Host) Delivers a push message to the app's FirebaseMessagingService.</summary>
        public static void Send(RemoteMessage message)
        {
            var type = Host.App.GetType().Assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(FirebaseMessagingService)) && !t.IsAbstract);
            var service = (FirebaseMessagingService)Activator.CreateInstance(type);
            System.Threading.Tasks.Task.Run(() => service.OnMessageReceived(message)).GetAwaiter().GetResult();
        }

        private sealed class Token : Java.Lang.Object
        {
            private readonly string _token;
            public Token(string token) { _token = token; }
            public override string ToString() => _token;
        }
    }

    /// <summary>The service Android creates for the app's messages.</summary>
    public class FirebaseMessagingService : ContextWrapper
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public virtual void OnNewToken(string token) { }
    }

    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data) { Data = new Dictionary<string, string>(data); }
        public IDictionary<string, string> Data { get; }
    }
}
