// Stand-in for Android.Bluetooth and Android.Bluetooth.LE: the adapter is on; an LE scan reports the remote
// devices "around", which are kept in Android.Bluetooth.Air (a stand-in-only registry, not Android API) where a
// test describes them: address, name, rssi, advertisement bytes (AD structures), GATT services with
// characteristics and descriptors, and a handler that answers a characteristic write (e.g. with notifications);
// and the air the dongle stand-in (stubs/DorriBex.Dongle) shares with the phone: the folder $DORRIBEX_AIR
// (default /tmp/dorribex-air), where an advertising device is a file "<address>.device" (lines "advertisement
// <hex AD structures>" and "service <uuid> <characteristic uuids...>") beside its socket "<address>.sock", a Unix
// stream socket that a GATT connection connects to: lines "<characteristic uuid> <hex value>", a write from the
// phone, a notification from the device; either side closes it to disconnect. ConnectGatt, DiscoverServices,
// descriptor and characteristic writes and notifications reach the app through its BluetoothGattCallback, in
// order, off the UI thread; scan results reach its ScanCallback on the UI thread, with the ScanFilters applied as
// Android applies them (service UUID in the advertisement).
using Android.App;
using Android.Bluetooth.LE;
using Android.Content;
using Android.OS;
using Java.Util;

namespace Android.Bluetooth
{
    /// <summary>The remote BLE devices in range of the phone (stand-in only). Nothing is around until registered.</summary>
    public static class Air
    {
        private static readonly Dictionary<string, AirDevice> _devices = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>The folder of the air shared with the dongle stand-in: $DORRIBEX_AIR, default /tmp/dorribex-air.</summary>
        public static string Folder { get; set; } = Environment.GetEnvironmentVariable("DORRIBEX_AIR") ?? "/tmp/dorribex-air";

        /// <summary>The devices registered here, then those advertising in the air's folder.</summary>
        public static IReadOnlyList<AirDevice> Devices
        {
            get
            {
                List<AirDevice> devices;
                lock (_devices) devices = _devices.Values.ToList();
                return [.. devices, .. Shared("*").Where(d => devices.All(x => !x.Address.Equals(d.Address, StringComparison.OrdinalIgnoreCase)))];
            }
        }

        public static AirDevice Add(AirDevice device)
        {
            lock (_devices) _devices[device.Address] = device;
            return device;
        }

        public static void Remove(string address) { lock (_devices) _devices.Remove(address); }
        public static void Clear() { lock (_devices) _devices.Clear(); }
        public static AirDevice Find(string address)
        {
            lock (_devices)
                if (_devices.TryGetValue(address, out var device)) return device;
            return Shared(address).FirstOrDefault();
        }

        private static List<AirDevice> Shared(string address)
        {
            if (!Directory.Exists(Folder)) return [];
            var files = Directory.GetFiles(Folder, address + ".device", new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive });
            return files.Select(Described).Where(d => d != null).ToList();
        }

        /// <summary>A device in the air's folder: a connection opens its socket, writes and notifications are its lines.</summary>
        private static AirDevice Described(string file)
        {
            var device = new AirDevice(Path.GetFileNameWithoutExtension(file));
            try
            {
                foreach (var words in File.ReadAllLines(file).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 1))
                    if (words[0] == "advertisement") device.Advertisement = Convert.FromHexString(words[1]);
                    else if (words[0] == "service") device.Services.Add(new AirService(words[1], words[2..].Select(c => (AirCharacteristic)c).ToArray()));
            }
            catch (IOException) { return null; } // gone in between
            System.Net.Sockets.Socket socket = null;
            device.OnConnect = link =>
            {
                socket = new(System.Net.Sockets.AddressFamily.Unix, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Unspecified);
                socket.Connect(new System.Net.Sockets.UnixDomainSocketEndPoint(Path.ChangeExtension(file, ".sock")));
                var reader = new StreamReader(new System.Net.Sockets.NetworkStream(socket));
                new Thread(() =>
                {
                    try
                    {
                        for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
                            if (line.Split(' ') is [var characteristic, var value]) link.Notify(characteristic, Convert.FromHexString(value));
                    }
                    catch (Exception e) when (e is IOException or ObjectDisposedException) { }
                    link.Drop();
                }) { IsBackground = true }.Start();
                return socket;
            };
            device.OnWrite = (link, characteristic, value) =>
                socket.Send(System.Text.Encoding.ASCII.GetBytes($"{Short(characteristic)} {Convert.ToHexString(value)}\n"));
            return device;
        }

        /// <summary>A 16-bit UUID ("DEAF") in the Bluetooth base UUID, or a full UUID; lower case.</summary>
        public static string Uuid(string uuid) =>
            (uuid.Length == 4 ? $"0000{uuid}-0000-1000-8000-00805f9b34fb" : uuid).ToLowerInvariant();

        /// <summary>A UUID in the Bluetooth base UUID as its 16 bits ("d00f"), any other in full.</summary>
        public static string Short(string uuid) => uuid.Length == 36 && Uuid(uuid[4..8]) == Uuid(uuid) ? uuid[4..8] : uuid;
    }

    /// <summary>A remote device as it advertises and answers over GATT.</summary>
    public class AirDevice
    {
        public AirDevice(string address, string name = null) { Address = address; Name = name; }

        public string Address { get; }
        public string Name { get; set; }
        public int Rssi { get; set; } = -60;
        /// <summary>The advertisement's AD structures (length, type, data ...), as the scan record gives them.</summary>
        public byte[] Advertisement { get; set; } = [];
        public List<AirService> Services { get; } = new();
        /// <summary>Answers a write to a characteristic (full UUID, lower case) on a link: e.g. link.Notify(...).</summary>
        public Action<AirLink, string, byte[]> OnWrite { get; set; }
        /// <summary>Takes a connection: what it gives is disposed when the connection ends; throwing refuses it.</summary>
        public Func<AirLink, IDisposable> OnConnect { get; set; }

        /// <summary>AD structures: the 16-bit service UUID list (type 0x02) and manufacturer data (type 0xFF).</summary>
        public static byte[] AdvertisementOf(string serviceUuid16, byte[] manufacturerData)
        {
            var uuid = Convert.ToUInt16(serviceUuid16, 16);
            return [3, 0x02, (byte)uuid, (byte)(uuid >> 8), (byte)(manufacturerData.Length + 1), 0xFF, .. manufacturerData];
        }

        /// <summary>The service UUIDs (full, lower case) in the advertisement's 0x02/0x03 (16-bit) and 0x06/0x07 (128-bit) lists.</summary>
        public IEnumerable<string> AdvertisedServices()
        {
            var ad = Advertisement;
            for (var pos = 0; pos + 1 < ad.Length && ad[pos] > 0; pos += ad[pos] + 1)
            {
                int length = ad[pos], type = ad[pos + 1];
                var end = Math.Min(pos + 1 + length, ad.Length);
                if (type is 0x02 or 0x03)
                    for (var i = pos + 2; i + 1 < end; i += 2)
                        yield return Air.Uuid($"{ad[i + 1]:x2}{ad[i]:x2}");
                if (type is 0x06 or 0x07)
                    for (var i = pos + 2; i + 15 < end; i += 16)
                        yield return new Guid(Convert.ToHexString(ad[i..(i + 16)].Reverse().ToArray())).ToString();
            }
        }
    }

    public class AirService
    {
        public AirService(string uuid, params AirCharacteristic[] characteristics)
        {
            Uuid = Air.Uuid(uuid);
            Characteristics.AddRange(characteristics);
        }

        public string Uuid { get; }
        public List<AirCharacteristic> Characteristics { get; } = new();
    }

    public class AirCharacteristic
    {
        /// <summary>With no descriptors given it has the client configuration descriptor (2902).</summary>
        public AirCharacteristic(string uuid, params string[] descriptors)
        {
            Uuid = Air.Uuid(uuid);
            Descriptors = (descriptors.Length == 0 ? ["2902"] : descriptors).Select(Air.Uuid).ToList();
        }

        public static implicit operator AirCharacteristic(string uuid) => new(uuid);

        public string Uuid { get; }
        public List<string> Descriptors { get; }
        /// <summary>What a read gives.</summary>
        public byte[] Value { get; set; } = [];
    }

    /// <summary>One GATT connection from the phone to a remote device: the remote side notifies through it.</summary>
    public class AirLink
    {
        private readonly BluetoothGatt _gatt;
        internal readonly HashSet<string> Subscribed = new();

        internal AirLink(BluetoothGatt gatt, AirDevice device) { _gatt = gatt; Device = device; }

        public AirDevice Device { get; }
        public bool Connected => _gatt.IsConnected;

        /// <summary>Sends a notification; the phone gets it when it subscribed (CCCD written, notifications set).</summary>
        public void Notify(string characteristic, byte[] value) => _gatt.RemoteNotify(Air.Uuid(characteristic), value);

        /// <summary>The remote device ends the connection (the phone gets status 19, remote disconnect).</summary>
        public void Drop() => _gatt.Drop(this, (GattStatus)19);

        internal IDisposable Held { get; set; }
    }

    public enum GattStatus
    {
        Success = 0,
        ReadNotPermitted = 2,
        WriteNotPermitted = 3,
        InsufficientAuthentication = 5,
        RequestNotSupported = 6,
        Failure = 257,
    }

    public enum ProfileState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3,
    }

    public enum BluetoothTransports
    {
        Auto = 0,
        Bredr = 1,
        Le = 2,
    }

    public enum GattConnectionPriority
    {
        Balanced = 0,
        High = 1,
        LowPower = 2,
    }

    public enum ProfileType
    {
        Headset = 1,
        A2dp = 2,
        Gatt = 7,
    }

    public enum State
    {
        Off = 10,
        TurningOn = 11,
        On = 12,
        TurningOff = 13,
    }

    public interface IBluetoothProfile
    {
        IList<BluetoothDevice> ConnectedDevices { get; }
    }

    public interface IBluetoothProfileServiceListener
    {
        void OnServiceConnected(ProfileType profile, IBluetoothProfile proxy);
        void OnServiceDisconnected(ProfileType profile);
    }

    public class BluetoothManager : Java.Lang.Object
    {
        public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
    }

    /// <summary>The phone's adapter: on. No classic (headset, A2DP) devices are connected.</summary>
    public class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ExtraState = "android.bluetooth.adapter.extra.STATE";

        public static BluetoothAdapter DefaultAdapter { get; } = new();

        public bool IsEnabled => true;
        public State State => State.On;
        public string Name => "DorriBex stand-in";
        public BluetoothLeScanner BluetoothLeScanner { get; } = new();

        public bool CancelDiscovery() => true;
        public bool Enable() => true;
        // From API 33 on an app may no longer switch the adapter off: the request is refused.
        public bool Disable() => false;

        public BluetoothDevice GetRemoteDevice(string address) => new(address, Air.Find(address)?.Name);

        /// <summary>The proxy connects on the UI thread, as Android's does.</summary>
        public bool GetProfileProxy(Context context, IBluetoothProfileServiceListener listener, ProfileType profile)
        {
            new Handler(Looper.MainLooper).Post(() => listener.OnServiceConnected(profile, new Profile()));
            return true;
        }

        private sealed class Profile : Java.Lang.Object, IBluetoothProfile
        {
            public IList<BluetoothDevice> ConnectedDevices => new List<BluetoothDevice>();
        }
    }

    public class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(string address, string name) { Address = address; Name = name; }

        public string Address { get; }
        public string Name { get; }

        /// <summary>
        /// Connects to the device if it is around and takes the connection (the callback gets Connected), else fails
        /// after a second with status 133 as Android's direct connection does.
        /// </summary>
        public BluetoothGatt ConnectGatt(Context context, bool autoConnect, BluetoothGattCallback callback, BluetoothTransports transport)
        {
            var gatt = new BluetoothGatt(this, callback);
            gatt.Connect();
            return gatt;
        }

        public override bool Equals(object obj) => obj is BluetoothDevice d && string.Equals(d.Address, Address, StringComparison.OrdinalIgnoreCase);
        public override int GetHashCode() => Address?.ToUpperInvariant().GetHashCode() ?? 0;
        public override string ToString() => Address;
    }

    public abstract class BluetoothGattCallback : Java.Lang.Object
    {
        public virtual void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState) { }
        public virtual void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status) { }
        public virtual void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status) { }
        public virtual void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status) { }
        public virtual void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic) { }
        public virtual void OnDescriptorRead(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status) { }
        public virtual void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status) { }
        public virtual void OnMtuChanged(BluetoothGatt gatt, int mtu, GattStatus status) { }
        public virtual void OnPhyRead(BluetoothGatt gatt, ScanSettingsPhy txPhy, ScanSettingsPhy rxPhy, GattStatus status) { }
        public virtual void OnPhyUpdate(BluetoothGatt gatt, ScanSettingsPhy txPhy, ScanSettingsPhy rxPhy, GattStatus status) { }
        public virtual void OnReadRemoteRssi(BluetoothGatt gatt, int rssi, GattStatus status) { }
        public virtual void OnReliableWriteCompleted(BluetoothGatt gatt, GattStatus status) { }
    }

    /// <summary>A GATT client connection. Callbacks run one at a time, in order, on a background thread.</summary>
    public class BluetoothGatt : Java.Lang.Object
    {
        private readonly BluetoothGattCallback _callback;
        private readonly List<BluetoothGattService> _services = new();
        private readonly HashSet<BluetoothGattCharacteristic> _notifying = new();
        private readonly object _lock = new();
        private System.Threading.Tasks.Task _chain = System.Threading.Tasks.Task.CompletedTask;
        private AirLink _link;
        private bool _closed;

        internal BluetoothGatt(BluetoothDevice device, BluetoothGattCallback callback)
        {
            Device = device;
            _callback = callback;
        }

        public BluetoothDevice Device { get; }
        public IList<BluetoothGattService> Services { get { lock (_lock) return _services.ToList(); } }
        internal bool IsConnected => _link != null;

        private void Callback(Action<BluetoothGattCallback> call, int delayMs = 0)
        {
            lock (_lock)
                _chain = _chain.ContinueWith(async _ =>
                {
                    if (delayMs > 0) await System.Threading.Tasks.Task.Delay(delayMs);
                    try { call(_callback); }
                    catch (Exception e) { Host.Report("error", $"uncaught in a GATT callback: {e}"); }
                }).Unwrap();
        }

        public bool Connect()
        {
            var remote = Air.Find(Device.Address);
            var link = remote == null ? null : new AirLink(this, remote);
            try
            {
                if (link != null) link.Held = remote.OnConnect?.Invoke(link);
            }
            catch (Exception) { link = null; }
            if (link == null)
            {
                Callback(c => c.OnConnectionStateChange(this, (GattStatus)133, ProfileState.Disconnected), 1000);
                return true;
            }
            Callback(c =>
            {
                _link = link;
                c.OnConnectionStateChange(this, GattStatus.Success, ProfileState.Connected);
            }, 20);
            return true;
        }

        public void Disconnect() => Drop(null, GattStatus.Success);

        /// <summary>Ends the connection (the given link's only, if one is given) and tells the callback.</summary>
        internal void Drop(AirLink link, GattStatus status)
        {
            Callback(c =>
            {
                if (_link == null || (link != null && link != _link)) return;
                _link.Held?.Dispose();
                _link = null;
                c.OnConnectionStateChange(this, status, ProfileState.Disconnected);
            });
        }

        public void Close()
        {
            _closed = true;
            _link?.Held?.Dispose();
            _link = null;
        }

        public bool RequestConnectionPriority(GattConnectionPriority connectionPriority) => IsConnected;

        public bool RequestMtu(int mtu)
        {
            Callback(c => c.OnMtuChanged(this, Math.Min(mtu, 517), GattStatus.Success));
            return IsConnected;
        }

        /// <summary>Reads the remote's services into this connection's own objects.</summary>
        public bool DiscoverServices()
        {
            if (_link == null) return false;
            Callback(c =>
            {
                lock (_lock)
                {
                    _services.Clear();
                    foreach (var service in _link?.Device.Services ?? [])
                        _services.Add(new BluetoothGattService(service));
                }
                c.OnServicesDiscovered(this, GattStatus.Success);
            });
            return true;
        }

        public BluetoothGattService GetService(UUID uuid) => Services.FirstOrDefault(s => s.Uuid.Equals(uuid));

        public bool SetCharacteristicNotification(BluetoothGattCharacteristic characteristic, bool enable)
        {
            if (characteristic == null || _link == null) return false;
            lock (_lock)
                if (enable) _notifying.Add(characteristic);
                else _notifying.Remove(characteristic);
            return true;
        }

        /// <summary>A write to the client configuration descriptor (2902) subscribes the link to notifications (01 00) or indications (02 00).</summary>
        public bool WriteDescriptor(BluetoothGattDescriptor descriptor)
        {
            if (descriptor == null || _link == null) return false;
            var value = descriptor.GetValue() ?? [];
            Callback(c =>
            {
                if (descriptor.Uuid.ToString() == Air.Uuid("2902"))
                    lock (_lock)
                        if (value.Length > 0 && (value[0] & 0x03) != 0) _link?.Subscribed.Add(descriptor.Characteristic.Uuid.ToString());
                        else _link?.Subscribed.Remove(descriptor.Characteristic.Uuid.ToString());
                c.OnDescriptorWrite(this, descriptor, GattStatus.Success);
            });
            return true;
        }

        /// <summary>The remote gets the value; the callback reports the write, then the remote's OnWrite answers.</summary>
        public bool WriteCharacteristic(BluetoothGattCharacteristic characteristic)
        {
            if (characteristic == null || _link == null) return false;
            var value = characteristic.GetValue() ?? [];
            var link = _link;
            Callback(c =>
            {
                c.OnCharacteristicWrite(this, characteristic, GattStatus.Success);
                link.Device.OnWrite?.Invoke(link, characteristic.Uuid.ToString(), value);
            });
            return true;
        }

        public bool ReadCharacteristic(BluetoothGattCharacteristic characteristic)
        {
            if (characteristic == null || _link == null) return false;
            var remote = _link.Device.Services.SelectMany(s => s.Characteristics).FirstOrDefault(x => x.Uuid == characteristic.Uuid.ToString());
            Callback(c =>
            {
                characteristic.SetValue(remote?.Value ?? []);
                c.OnCharacteristicRead(this, characteristic, GattStatus.Success);
            });
            return true;
        }

        internal void RemoteNotify(string characteristicUuid, byte[] value)
        {
            Callback(c =>
            {
                BluetoothGattCharacteristic characteristic;
                lock (_lock)
                {
                    if (_link == null || !_link.Subscribed.Contains(characteristicUuid)) return;
                    characteristic = _notifying.FirstOrDefault(x => x.Uuid.ToString() == characteristicUuid);
                }
                if (characteristic == null) return;
                characteristic.SetValue(value);
                c.OnCharacteristicChanged(this, characteristic);
            });
        }

        protected override void Dispose(bool disposing) => Close();
    }

    public class BluetoothGattService : Java.Lang.Object
    {
        internal BluetoothGattService(AirService remote)
        {
            Uuid = UUID.FromString(remote.Uuid);
            Characteristics = remote.Characteristics.Select(c => new BluetoothGattCharacteristic(this, c)).ToList();
        }

        public UUID Uuid { get; }
        public IList<BluetoothGattCharacteristic> Characteristics { get; }
        public BluetoothGattCharacteristic GetCharacteristic(UUID uuid) => Characteristics.FirstOrDefault(c => c.Uuid.Equals(uuid));
    }

    public enum GattWriteType
    {
        NoResponse = 1,
        Default = 2,
        Signed = 4,
    }

    public class BluetoothGattCharacteristic : Java.Lang.Object
    {
        private byte[] _value;

        internal BluetoothGattCharacteristic(BluetoothGattService service, AirCharacteristic remote)
        {
            Service = service;
            Uuid = UUID.FromString(remote.Uuid);
            Descriptors = remote.Descriptors.Select(d => new BluetoothGattDescriptor(this, UUID.FromString(d))).ToList();
        }

        public UUID Uuid { get; }
        public BluetoothGattService Service { get; }
        public IList<BluetoothGattDescriptor> Descriptors { get; }
        public GattWriteType WriteType { get; set; } = GattWriteType.Default;

        public BluetoothGattDescriptor GetDescriptor(UUID uuid) => Descriptors.FirstOrDefault(d => d.Uuid.Equals(uuid));
        public byte[] GetValue() => _value;
        public bool SetValue(byte[] value) { _value = value; return true; }
    }

    public class BluetoothGattDescriptor : Java.Lang.Object
    {
        private byte[] _value;

        internal BluetoothGattDescriptor(BluetoothGattCharacteristic characteristic, UUID uuid)
        {
            Characteristic = characteristic;
            Uuid = uuid;
        }

        public static byte[] EnableNotificationValue => [0x01, 0x00];
        public static byte[] EnableIndicationValue => [0x02, 0x00];

        public UUID Uuid { get; }
        public BluetoothGattCharacteristic Characteristic { get; }

        public byte[] GetValue() => _value;
        public bool SetValue(byte[] value) { _value = value; return true; }
    }
}

namespace Android.Bluetooth.LE
{
    public enum ScanCallbackType
    {
        AllMatches = 1,
        FirstMatch = 2,
        MatchLost = 4,
    }

    public enum BluetoothScanMatchMode
    {
        Aggressive = 1,
        Sticky = 2,
    }

    public enum ScanMode
    {
        Opportunistic = -1,
        LowPower = 0,
        Balanced = 1,
        LowLatency = 2,
    }

    public enum ScanFailure
    {
        AlreadyStarted = 1,
        ApplicationRegistrationFailed = 2,
        InternalError = 3,
        FeatureUnsupported = 4,
    }

    public enum ScanSettingsPhy
    {
        Le1m = 1,
        Le2m = 2,
        LeCoded = 3,
        AllSupported = 255,
    }

    public abstract class ScanCallback : Java.Lang.Object
    {
        public virtual void OnScanResult(ScanCallbackType callbackType, ScanResult result) { }
        public virtual void OnBatchScanResults(IList<ScanResult> results) { }
        public virtual void OnScanFailed(ScanFailure errorCode) { }
    }

    public class ScanRecord : Java.Lang.Object
    {
        private readonly byte[] _bytes;
        internal ScanRecord(byte[] bytes) { _bytes = bytes; }
        public byte[] GetBytes() => _bytes;
    }

    public class ScanResult : Java.Lang.Object
    {
        internal ScanResult(BluetoothDevice device, int rssi, ScanRecord record)
        {
            Device = device;
            Rssi = rssi;
            ScanRecord = record;
            TimestampNanos = DateTime.UtcNow.Ticks * 100;
        }

        public BluetoothDevice Device { get; }
        public int Rssi { get; }
        public ScanRecord ScanRecord { get; }
        public long TimestampNanos { get; }
    }

    public sealed class ScanFilter : Java.Lang.Object
    {
        private ScanFilter(ParcelUuid serviceUuid) { ServiceUuid = serviceUuid; }

        public ParcelUuid ServiceUuid { get; }

        /// <summary>A filter with a service UUID matches a device whose advertisement lists that service.</summary>
        internal bool Matches(AirDevice device) => ServiceUuid == null || device.AdvertisedServices().Contains(ServiceUuid.Uuid.ToString());

        public sealed class Builder : Java.Lang.Object
        {
            private ParcelUuid _serviceUuid;
            public Builder SetServiceUuid(ParcelUuid serviceUuid) { _serviceUuid = serviceUuid; return this; }
            public ScanFilter Build() => new(_serviceUuid);
        }
    }

    public sealed class ScanSettings : Java.Lang.Object
    {
        private ScanSettings() { }

        public ScanMode ScanMode { get; private set; }
        public ScanCallbackType CallbackType { get; private set; } = ScanCallbackType.AllMatches;
        public long ReportDelayMillis { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly ScanSettings _settings = new();
            public Builder SetScanMode(ScanMode scanMode) { _settings.ScanMode = scanMode; return this; }
            public Builder SetCallbackType(ScanCallbackType callbackType) { _settings.CallbackType = callbackType; return this; }
            public Builder SetMatchMode(BluetoothScanMatchMode matchMode) => this;
            public Builder SetNumOfMatches(int numOfMatches) => this;
            public Builder SetReportDelay(long reportDelayMillis) { _settings.ReportDelayMillis = reportDelayMillis; return this; }
            public ScanSettings Build() => _settings;
        }
    }

    /// <summary>
    /// While a scan runs, each device around that passes a filter (any of them; none given passes all) is reported
    /// every 250 ms, on the UI thread.
    /// </summary>
    public class BluetoothLeScanner : Java.Lang.Object
    {
        private readonly Dictionary<ScanCallback, Timer> _scans = new();

        public void StartScan(ScanCallback callback) => StartScan(null, null, callback);

        public void StartScan(IList<ScanFilter> filters, ScanSettings settings, ScanCallback callback)
        {
            var handler = new Handler(Looper.MainLooper);
            var active = filters?.ToList() ?? [];
            lock (_scans)
            {
                if (_scans.ContainsKey(callback))
                {
                    handler.Post(() => callback.OnScanFailed(ScanFailure.AlreadyStarted));
                    return;
                }
                _scans[callback] = new Timer(_ =>
                {
                    foreach (var device in Air.Devices.Where(d => active.Count == 0 || active.Any(f => f.Matches(d))))
                    {
                        var result = new ScanResult(new BluetoothDevice(device.Address, device.Name), device.Rssi, new ScanRecord(device.Advertisement));
                        handler.Post(() => { lock (_scans) if (!_scans.ContainsKey(callback)) return; callback.OnScanResult(ScanCallbackType.AllMatches, result); });
                    }
                }, null, 50, 250);
            }
        }

        public void StopScan(ScanCallback callback)
        {
            lock (_scans)
                if (_scans.Remove(callback, out var timer)) timer.Dispose();
        }
    }
}
