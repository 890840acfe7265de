// Stand-in for Android.OS: bundles, the main looper and handlers, Build, Process, ParcelUuid. The main looper
// is ONE UI thread that the host drives: a dedicated thread with a queue (Android.App.Host waits on it until
// idle).
using System.Collections.Concurrent;
using System.Reflection;
using Java.Util;

namespace Android.OS
{
    public interface IBinder
    {
    }

    internal sealed class Binder : Java.Lang.Object, IBinder
    {
    }

    public class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new();

        public bool ContainsKey(string key) => Values.ContainsKey(key);
        /// <summary>
        /// A snapshot in this stub; Android returns a view of the bundle's keys, so later puts and
        /// removes show in it.
        /// </summary>
        public ICollection<string> KeySet() => Values.Keys.ToList();
        public void Remove(string key) => Values.Remove(key);
        public int Size() => Values.Count;
        public bool IsEmpty => Values.Count == 0;
        public object Get(string key) => Values.GetValueOrDefault(key);

        public void PutInt(string key, int value) => Values[key] = value;
        public void PutLong(string key, long value) => Values[key] = value;
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public void PutDouble(string key, double value) => Values[key] = value;
        public void PutString(string key, string value) => Values[key] = value;

        public int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public long GetLong(string key, long defaultValue = 0) => Values.TryGetValue(key, out var v) && v is long l ? l : defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => Values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public double GetDouble(string key, double defaultValue = 0) => Values.TryGetValue(key, out var v) && v is double d ? d : defaultValue;
        public string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;
        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
    }

    public sealed class Bundle : BaseBundle
    {
        public Bundle() { }
        public Bundle(Bundle other) { if (other != null) PutAll(other); }

        public void PutAll(Bundle other)
        {
            foreach (var kv in other.Values) Values[kv.Key] = kv.Value;
        }
        public void PutBundle(string key, Bundle value) => Values[key] = value;
        public Bundle GetBundle(string key) => Values.GetValueOrDefault(key) as Bundle;
        /// <summary>
        /// The list is copied in this stub; Android stores the caller's list itself, so changing it
        /// afterwards changes what the bundle holds.
        /// </summary>
        public void PutStringArrayList(string key, IList<string> value) => Values[key] = value?.ToList();
        public IList<string> GetStringArrayList(string key) => Values.GetValueOrDefault(key) as IList<string>;
        public void PutByteArray(string key, byte[] value) => Values[key] = value;
        public byte[] GetByteArray(string key) => Values.GetValueOrDefault(key) as byte[];
        public void Clear() => Values.Clear();
    }

    /// <summary>
    /// The main looper runs on its own thread ("main"), started on first use; posted work runs there one item
    /// at a time. A work item that throws is reported on the console and the loop goes on.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Lazy<Looper> _main = new(() => new Looper("main"));
        [ThreadStatic] private static Looper _mine;

        private readonly BlockingCollection<Action> _queue = new();
        private readonly Thread _thread;
        private int _busy;

        private Looper(string name)
        {
            // The loop runs on a thread of its own, not the process's main thread, and as a
            // background thread it does not keep the process running.
            _thread = new Thread(Loop) { IsBackground = true, Name = name };
            _thread.Start();
        }

        public static Looper MainLooper => _main.Value;
        public static Looper MyLooper() => _mine;
        public Thread Thread => _thread;
        public bool IsCurrentThread => _mine == this;

        internal void Enqueue(Action action)
        {
            Interlocked.Increment(ref _busy);
            _queue.Add(action);
        }

        /// <summary>Waits until the queue is empty and nothing runs; false on timeout.</summary>
        internal bool WaitIdle(TimeSpan timeout)
        {
            if (IsCurrentThread) throw new InvalidOperationException("WaitIdle on the UI thread would never return");
            var end = DateTime.UtcNow + timeout;
            while (Volatile.Read(ref _busy) > 0)
            {
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(5);
            }
            return true;
        }

        private void Loop()
        {
            _mine = this;
            // As on Android, an await on the UI thread resumes on the UI thread.
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Android.App.Host.Report("error", $"uncaught on the UI thread: {e}");
                    Android.Runtime.AndroidEnvironment.Raise(e);
                }
                finally
                {
                    Interlocked.Decrement(ref _busy);
                }
            }
        }
    }

    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Looper _looper;

        public LooperSynchronizationContext(Looper looper) { _looper = looper; }

        public override void Post(SendOrPostCallback d, object state) => _looper.Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            _looper.Enqueue(() =>
            {
                try { d(state); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null) throw new TargetInvocationException(error);
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper _looper;

        public Handler(Looper looper) { _looper = looper; }
        /// <summary>
        /// On a thread without a looper this stub falls back to the main looper; Android throws
        /// there instead.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }

        public Looper Looper => _looper;

        public bool Post(Action action)
        {
            _looper.Enqueue(action);
            return true;
        }

        public bool Post(Java.Lang.IRunnable runnable) => Post(runnable.Run);

        /// <summary>The work is queued once the delay has passed; the host's idle wait does not wait for it.</summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            if (delayMillis <= 0) return Post(action);
            Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(_ => Post(action));
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis) => PostDelayed(runnable.Run, delayMillis);
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33,
        UpsideDownCake = 34,
        VanillaIceCream = 35,
    }

    /// <summary>The device: the API level comes from $DORRIBEX_ANDROID_SDK (default 34).</summary>
    public static class Build
    {
        /// <summary>
        /// Fixed strings in this stub; on Android they describe the device.
        /// </summary>
        public static string Manufacturer => "DorriBex";
        public static string Model => "stand-in";
        public static string Brand => "DorriBex";
        public static string Device => "stand-in";
        public static string Hardware => "stand-in";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt =>
                (BuildVersionCodes)(int.TryParse(Environment.GetEnvironmentVariable("DORRIBEX_ANDROID_SDK"), out var sdk) ? sdk : 34);
            public static string Release => ((int)SdkInt - 20).ToString();
        }
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;

        /// <summary>Killing the app's own process: the host drops its activities at once (no lifecycle runs).</summary>
        public static void KillProcess(int pid) => Android.App.Host.Kill();
    }

    public sealed class ParcelUuid : Java.Lang.Object
    {
        public ParcelUuid(UUID uuid) { Uuid = uuid; }
        public static ParcelUuid FromString(string uuid) => new ParcelUuid(UUID.FromString(uuid));
        public UUID Uuid { get; }
        public override bool Equals(object obj) => obj is ParcelUuid p && p.Uuid.Equals(Uuid);
        public override int GetHashCode() => Uuid.GetHashCode();
        public override string ToString() => Uuid.ToString();
    }
}
