/*
 * Drives Android BLE scanning and GATT connections behind IBluetoothHardware, registered as a
 * singleton. Callers register one ScanConfig per service UUID in the shared scan callback's
 * ScanConfigs dictionary. Each change rebuilds one combined scan, with a filter for every config
 * and the settings of the highest-priority config, and a 100 ms timer ticks EventDriver while that
 * scan runs. ConnectDevice keeps one BluetoothConnectionCallbacks per device address and may pause
 * scanning during a connection attempt; the connection callback then resumes it. The constructor
 * also requests Headset and A2DP profile proxies, which arrive later through OnServiceConnected
 * and back ConnectedDevices_Get.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Android.App;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using static DorriBex.Mobile.BluetoothLib.Abstractions.Locator;
using DateTime = System.DateTime;
using Timer = System.Timers.Timer;

namespace DorriBex.Mobile.BluetoothLib.HAL.Droid.Bluetooth
{
    [SuppressMessage("ReSharper", "ArrangeAccessorOwnerBody")]
    [SuppressMessage("ReSharper", "InconsistentlySynchronizedField")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "ArrangeTypeMemberModifiers")]
    [RegisterSingleton<IBluetoothHardware>]
    public class BluetoothHardware : Java.Lang.Object, IBluetoothHardware, IBluetoothProfileServiceListener
    {
        /// <summary>
        /// Invoked with the current UTC time on each 100 ms tick, from the timer's thread pool
        /// thread rather than from the caller's thread.
        /// </summary>
        public Delegate_EventDriver EventDriver { get; set; }

        protected readonly BluetoothManager _manager;
        protected readonly BluetoothAdapter _adapter;
        private readonly BluetoothScanCallbacks _scanReceiver;
        private ScanSettings _scanSettings;
        private readonly List<ScanFilter> _scanFilters;
        private readonly object _scanReceiverLock = new object();
        /// <summary>
        /// Holds one connection callback object per device address, created on the first
        /// ConnectDevice and reused afterwards; access is guarded by locking the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, BluetoothConnectionCallbacks> _devices;
        private readonly Context _context;
        /// <summary>
        /// True when ConnectDevice stopped the scan for a connection; ConnectionChange then starts
        /// it again.
        /// </summary>
        private bool _scanningPaused;
        private bool _isScanning;
        /// <summary>
        /// Time of the last StartScanning or accepted RestartScanning; RestartScanning ignores
        /// requests made within 6 seconds of it.
        /// </summary>
        private DateTime _lastExternalStart;
        /// <summary>
        /// Scan start times from the last 30 seconds, which OkToRestart uses to limit how often
        /// scanning is stopped and started again.
        /// </summary>
        private readonly List<DateTime> _startTimes;
        private IBluetoothProfile _proxyHeadSet;
        private IBluetoothProfile _proxyA2dp;
        private readonly Timer _realTimer;

        public BluetoothHardware(Context hardwareContext)
        {
            _context = hardwareContext;
            _lastExternalStart = DateTime.MinValue;
            _isScanning = false;
            _manager = (BluetoothManager) Application.Context.GetSystemService(Context.BluetoothService);
            _adapter = _manager.Adapter;
            _scanReceiver = new BluetoothScanCallbacks();
            _scanFilters = new List<ScanFilter>();
            _devices = new Dictionary<string, BluetoothConnectionCallbacks>();
            _startTimes = new List<DateTime>(10);
            _realTimer = new Timer(100);
            _realTimer.Elapsed += _RealTimer_Elapsed;
            _realTimer.AutoReset = true;
            // Profile proxies are delivered asynchronously to OnServiceConnected, so until then
            // both proxy fields stay null.
            _ = _adapter.GetProfileProxy(_context, this, ProfileType.Headset);
            _ = _adapter.GetProfileProxy(_context, this, ProfileType.A2dp);
        }

        private void _RealTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            EventDriver?.Invoke(DateTime.UtcNow);
        }

        public void StartScanning(IScanConfig scanConfig)
        {
            // The cast throws InvalidCastException for any IScanConfig that is not this library's
            // ScanConfig.
            var config = (ScanConfig) scanConfig;
            // Keys are lower-cased so they match the lower-case hex service id that the scan
            // callback builds from advertisements.
            var uuid = config.ServiceUUID.ToLower();
            lock (_scanReceiverLock)
            {
                if (_scanReceiver?.ScanConfigs == null) return;
                // A UUID that is already registered keeps its existing config and leaves the
                // running scan untouched.
                if (!_scanReceiver.ScanConfigs.TryAdd(uuid, config)) return;
            }

            // Counts as an external start, so a RestartScanning in the next 6 seconds is skipped.
            _lastExternalStart = DateTime.UtcNow;
            ResetScanning();
        }

        public void StopScanning(string serviceUUID)
        {
            var uuid = serviceUUID.ToLower();
            lock (_scanReceiverLock)
            {
                if (_scanReceiver?.ScanConfigs == null) return;
                // An unknown UUID returns here without touching the scan.
                if (!_scanReceiver.ScanConfigs.Remove(uuid)) return;
            }

            ResetScanning();
        }

        public void RestartScanning()
        {
            // Example: a start at t=0 makes a restart at t=4 s a no-op, while one at t=7 s
            // rebuilds the scan and moves the mark to t=7 s.
            var ok = DateTime.UtcNow.Subtract(_lastExternalStart).TotalSeconds > 6;
            AppLogger.Debug("MAN:{callBack}{status}", "External Restart Scanning", ok);
            if (!ok) return;
            ResetScanning();
            _lastExternalStart = DateTime.UtcNow;
        }

        private void ResetScanning()
        {
            // Any reset ends a connection pause, so a later ConnectionChange does not start the
            // scan a second time.
            _scanningPaused = false;
            if (_isScanning)
            {
                lock (_scanReceiverLock)
                {
                    // Checked again under the lock because another thread may have stopped the
                    // scan after the first check.
                    if (_isScanning)
                    {
                        if (_scanReceiver != null) _adapter.BluetoothLeScanner?.StopScan(_scanReceiver);
                        _isScanning = false;
                    }
                }

                AppLogger.Debug("MAN:{callBack}", "Scanning Stopped");
            }

            _realTimer.Stop();
            // Filters are rebuilt and the scan started under the lock, so another caller's reset
            // cannot clear them in between.
            lock (_scanReceiverLock)
            {
                _scanSettings = null;
                _scanFilters.Clear();
                // With no registered configs the method returns here, which leaves scanning and
                // the timer stopped and records no start.
                if (_scanReceiver?.ScanConfigs == null) return;
                if (!_scanReceiver.ScanConfigs.Any()) return;
                // Only the config with the highest ConfigPriority supplies the settings; on a tie,
                // the first one in dictionary order wins.
                var config = _scanReceiver.ScanConfigs
                    .OrderByDescending(x => x.Value.ConfigPriority).Select(x => x.Value).FirstOrDefault();
                _scanSettings = config?.BuildSettings();
                // Every config still gets its own service UUID filter, so the single scan reports
                // all registered services.
                foreach (var c in _scanReceiver.ScanConfigs.Values)
                {
                    var builder = new ScanFilter.Builder();
                    builder.SetServiceUuid(c.UuidFilter);
                    _scanFilters.Add(builder.Build());
                }

                _adapter.BluetoothLeScanner?.StartScan(_scanFilters, _scanSettings, _scanReceiver);
                _isScanning = true;
            }
            
            RecordBLEStart();
            _realTimer.Start();
            AppLogger.Debug("MAN:{callBack}", "Scanning Started");
        }

        public IScanConfig GetConfigBase()
        {
            return new ScanConfig();
        }

        public ICharacteristic GetCharacteristicBase()
        {
            return new CharacteristicBase();
        }

        public IConnectionManager ConnectDevice(object device, Delegate_ConnectionManager connectionCallback,
            object connectionRef = null)
        {
            // Returns null without connecting for a null device, a device with no address, or a
            // device whose manager is already connecting or connected.
            if (device == null) return null;
            // The cast throws InvalidCastException if the caller passes anything other than an
            // Android BluetoothDevice.
            var btDevice = (BluetoothDevice) device;
            if (btDevice.Address == null) return null;
            BluetoothConnectionCallbacks deviceManager;
            lock (_devices)
            {
                if (!_devices.TryGetValue(btDevice.Address, out deviceManager))
                {
                    deviceManager = new BluetoothConnectionCallbacks(btDevice);
                    _devices.Add(btDevice.Address, deviceManager);
                }
            }

            var cb = "ConnectDevice";
            if (deviceManager.IsConnecting || deviceManager.IsConnected)
            {
                AppLogger.Debug("PER:{deviceId}{callBack}{status}", btDevice.Address, cb,
                    "Device is already in a connection state");
                return null;
            }

            AppLogger.Debug("PER:{deviceId}{callBack}{status}", btDevice.Address, cb, "Device is set to connect");

            _adapter.CancelDiscovery();
            deviceManager.ConnectionCallback = connectionCallback;
            deviceManager.ConnectionRef = connectionRef;
            deviceManager.DeviceId = btDevice.Address;
            deviceManager.Context = _context;
            // Lets the manager call back into ConnectionChange, which restarts scanning if this
            // call paused it.
            deviceManager.InternalConnectionCallback = ConnectionChange;
            // Scanning is paused for the connection only while fewer than 5 scan starts happened
            // in the last 30 seconds, because resuming it later is another start; otherwise the
            // connection proceeds alongside the running scan.
            if (OkToRestart())
            {
                _adapter.BluetoothLeScanner?.StopScan(_scanReceiver);
                _isScanning = false;
                _scanningPaused = true;
            }
            else
            {
                AppLogger.Debug("PER:{deviceId}{callBack}{status}", btDevice.Address, cb, "Connection while scanning");
            }

            deviceManager.ConnectionRequestedAt = DateTime.UtcNow;
            // autoConnect is false and the transport is forced to LE; GATT events arrive on
            // deviceManager, which is passed as the callback.
            btDevice.ConnectGatt(_context, false, deviceManager, BluetoothTransports.Le);
            return deviceManager;
        }


        internal void ConnectionChange(IConnectionManager connectionManager)
        {
            // Only resumes scanning that ConnectDevice paused; a connection made while scanning
            // continued changes nothing here.
            if (_scanningPaused) ResetScanning();
        }

        /// <summary>
        /// Drops entries older than 30 seconds before adding the current time, so the list only
        /// holds recent starts.
        /// </summary>
        private void RecordBLEStart()
        {
            var cutoffTime = DateTime.UtcNow.AddSeconds(-30);
            lock (_startTimes)
            {
                _startTimes.RemoveAll(x => x <= cutoffTime);
                _startTimes.Add(DateTime.UtcNow);
            }
        }

        private bool OkToRestart()
        {
            var cutoffTime = DateTime.UtcNow.AddSeconds(-30);
            bool ok;
            lock (_startTimes)
            {
                _startTimes.RemoveAll(x => x <= cutoffTime);
                // Example: starts at 0, 5, 10, 15 and 20 s give a count of 5 at 25 s, so there is
                // no pause; at 31 s the start at 0 s has aged out and a count of 4 allows it.
                ok = _startTimes.Count < 5;
            }

            return ok;
        }

        /// <summary>
        /// Collects the names of devices connected through the headset and A2DP profiles. A device
        /// on both profiles appears twice, unnamed devices are skipped, and a failure in one
        /// profile is logged without losing the other profile's names.
        /// </summary>
        public List<string> ConnectedDevices_Get()
        {
            var list = new List<string>();
            try
            {
                if (_proxyHeadSet?.ConnectedDevices != null)
                    foreach (var device in _proxyHeadSet.ConnectedDevices.Where(x => x.Name != null))
                        list.Add(device.Name);
            }
            catch (Exception e)
            {
                AppLogger.Error("Unable to get list of headset devices {errorMessage}", e.Message);
            }

            try
            {
                if (_proxyA2dp?.ConnectedDevices != null)
                    foreach (var device in _proxyA2dp.ConnectedDevices.Where(x => x.Name != null))
                        list.Add(device.Name);
            }
            catch (Exception e)
            {
                AppLogger.Error("Unable to get list of a2dp devices {errorMessage}", e.Message);
            }

            return list;
        }

        /// <summary>
        /// Stores each proxy by its profile type; other profile types are ignored.
        /// </summary>
        public void OnServiceConnected(ProfileType profile, IBluetoothProfile proxy)
        {
            if (profile == ProfileType.A2dp)
                _proxyA2dp = proxy;
            if (profile == ProfileType.Headset)
                _proxyHeadSet = proxy;
        }

        public void OnServiceDisconnected(ProfileType profile)
        {
        }
    }
}
