/*
 * Wraps the Bluetooth library's shared hardware in a service that scans, connects, prepares
 * characteristics and writes encrypted payloads, and reports each stage through four delegates
 * stored by Initialise. Two scans run side by side, one per service UUID. A device ID seen on the
 * 0666 scan marks its MAC once it connects, so that MAC gets the door characteristic set instead
 * of the device set. Connection managers and characteristic lists are kept per MAC in concurrent
 * dictionaries. The calls run in this order: Initialise, BluetoothScanStart, DeviceConnect,
 * BluetoothServicesPrepare after the connected delegate fires, then DeviceOpen after the ready
 * delegate fires.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Logging;
using DorriBex.Mobile.Application.User.BusinessLib.Models;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.BluetoothLib.Abstractions;
using DorriBex.Mobile.BluetoothLib.Abstractions.Enumerations;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.DetectionLib.Interfaces;
using BluetoothLocator = DorriBex.Mobile.BluetoothLib.Abstractions.Locator;

namespace DorriBex.Mobile.Application.User.BusinessLib.Services;

[RegisterSingleton<IBluetoothService>]
internal sealed class BluetoothService : IBluetoothService
{
    private readonly IGeneralLogger _generalLogger;
    private readonly IBluetoothLogger _bluetoothLogger;
    private readonly IThreadManager _threadManager;
    private readonly IPlatformDetails _platformDetails;

    /// <summary>
    /// Characteristic lists built by the prepare methods, keyed by MAC; DeviceOpen looks here for
    /// the entry whose Identity is Encrypted.
    /// </summary>
    private readonly ConcurrentDictionary<string, List<ICharacteristic>> _characteristics = new();
    /// <summary>
    /// Connection managers keyed by the MAC used as ConnectionRef; TryAdd keeps the first manager
    /// stored for a MAC, and only DeviceForget removes it.
    /// </summary>
    private readonly ConcurrentDictionary<string, IConnectionManager> _connectionManagers = new();

    /// <summary>
    /// Device IDs seen in adverts on the 0666 service; nothing in this class removes entries.
    /// </summary>
    private readonly HashSet<string> _legacyDoorDevice = new();
    /// <summary>
    /// MACs whose connection DeviceId is in _legacyDoorDevice; BluetoothServicesPrepare uses this
    /// set to pick the door characteristics.
    /// </summary>
    private readonly HashSet<string> _legacyDoorDeviceMac = new();

    /// <summary>
    /// Set by Initialise and invoked with the null-forgiving operator, so Initialise must run first
    /// with non-null delegates, or a NullReferenceException is thrown when the first event arrives.
    /// </summary>
    private BluetoothScanReceivedDelegate? _bluetoothScanReceivedDelegate;
    private BluetoothDeviceConnectedDelegate? _bluetoothDeviceConnectedDelegate;
    private ReadyToOpenDeviceDelegate? _readyToOpenDeviceDelegate;
    private DeviceOpenResultDelegate? _deviceOpenResultDelegate;

    private bool _initialised;
    public bool BluetoothIsScanning { get; private set; }

    /// <summary>
    /// Set when a connect starts and cleared by feedback or DeviceDisconnect; while it is set, a
    /// disconnect callback is reported to the open-result delegate as FAILED.
    /// </summary>
    private bool _tryingToConnect;

    public BluetoothService(IGeneralLogger generalLogger, IBluetoothLogger bluetoothLogger, IThreadManager threadManager, IPlatformDetails platformDetails)
    {
        _generalLogger = generalLogger;
        _bluetoothLogger = bluetoothLogger;
        _threadManager = threadManager;
        _platformDetails = platformDetails;

        // Routes the Bluetooth library's own logging into the bluetooth logger.
        BluetoothLocator.Register_AppLogger(new BluetoothDataLogger(_bluetoothLogger));
    }

    public bool Initialise(BluetoothScanReceivedDelegate? bluetoothScanReceivedDelegate, BluetoothDeviceConnectedDelegate? bluetoothDeviceConnectedDelegate, ReadyToOpenDeviceDelegate? readyToOpenDeviceDelegate, DeviceOpenResultDelegate? deviceOpenResultDelegate)
    {
        // Repeat calls return true and keep the delegates already stored.
        if (_initialised) return true;

        try
        {
            _bluetoothScanReceivedDelegate = bluetoothScanReceivedDelegate;
            _bluetoothDeviceConnectedDelegate = bluetoothDeviceConnectedDelegate;
            _readyToOpenDeviceDelegate = readyToOpenDeviceDelegate;
            _deviceOpenResultDelegate = deviceOpenResultDelegate;
        }
        catch (Exception exp)
        {
            _generalLogger.LogError("BluetoothService init failed with {Exception}", exp.Message);
            return false;
        }

        return _initialised = true;
    }

    /// <summary>
    /// Without force, a scan that is already running is left alone and true is returned; with
    /// force, the scans are stopped and started again.
    /// </summary>
    public bool BluetoothScanStart(bool force = false)
    {
        if (BluetoothIsScanning && !force) return true;

        try
        {
            // Clears any scans for both UUIDs before they restart; BluetoothScanStop resets
            // BluetoothIsScanning in its finally, so the check below falls through even if
            // stopping fails.
            if (BluetoothIsScanning || force) BluetoothScanStop(true);
        }
        catch (Exception exp)
        {
            _bluetoothLogger.LogDebug("{Exception}", exp.ToString());
        }

        if (BluetoothIsScanning) return true;
        // Set before the hardware calls are queued, so the method returns true while scanning may
        // still be starting on the UI thread, and adverts are accepted as soon as they come in.
        BluetoothIsScanning = true;

        // Door uses 0666
        var doorScanSettings = BluetoothLocator.BluetoothHardware.GetConfigBase();
        doorScanSettings.Priority = ConfigPriorityEnum.DorriBexScanning;
        doorScanSettings.ServiceUUID = "0666";
        // Door adverts go through BluetoothScanReceivedDoor, which tags the device ID before
        // calling the shared handler.
        doorScanSettings.ScanReceived = BluetoothScanReceivedDoor;
        doorScanSettings.CallbackThrottle = ScanCallbackThrottleEnum.Single;
        doorScanSettings.PowerLevel = ScanLevelRequestEnum.Medium;
        doorScanSettings.Threshold = ScanThresholdEnum.Normal;

        // Device uses 0xDEAF
        var deviceScanSettings = BluetoothLocator.BluetoothHardware.GetConfigBase();
        deviceScanSettings.Priority = ConfigPriorityEnum.DorriBexScanning;
        deviceScanSettings.ServiceUUID = "DEAF";
        deviceScanSettings.ScanReceived = BluetoothScanReceived;
        deviceScanSettings.CallbackThrottle = ScanCallbackThrottleEnum.Single;
        deviceScanSettings.PowerLevel = ScanLevelRequestEnum.Medium;
        deviceScanSettings.Threshold = ScanThresholdEnum.Normal;
        
        // Both scans are started through the thread manager on the UI thread.
        _threadManager.RunOnUiThread(() =>
        {
            BluetoothLocator.BluetoothHardware.StartScanning(doorScanSettings);
            BluetoothLocator.BluetoothHardware.StartScanning(deviceScanSettings);
        });

        return BluetoothIsScanning;
    }

    public void BluetoothScanStop(bool force = false)
    {
        // Without force, a call while not scanning does nothing.
        if (!(force || BluetoothIsScanning)) return;

        try
        {
            BluetoothLocator.BluetoothHardware.StopScanning("0666");
            BluetoothLocator.BluetoothHardware.StopScanning("DEAF");
            _bluetoothLogger.LogDebug("Bluetooth.Locator.BluetoothHardware.StopScanning for service: {BleCharacteristicServiceUuid}", "DEAF".ToUpper());
            _bluetoothLogger.LogDebug("Bluetooth.Locator.BluetoothHardware.StopScanning for service: {BleCharacteristicServiceUuid}", "0666".ToUpper());
        }
        catch (Exception exception)
        {
            _bluetoothLogger.LogError(exception, "StopBluetoothScan failed. Message : {Exception}", exception);
        }
        finally
        {
            // Cleared even when StopScanning throws, so a later BluetoothScanStart does not treat
            // the scan as still running.
            BluetoothIsScanning = false;
        }
    }

    public void BluetoothScanRestart()
    {
       // Leaves BluetoothIsScanning as it is.
       BluetoothLocator.BluetoothHardware.RestartScanning();
    }

    private void BluetoothScanReceivedDoor(string deviceId, object device, byte[] data, double rssi, DateTime timeUTC)
    {
        // HashSet.Add ignores repeats, so a device that advertises many times is stored once.
        _legacyDoorDevice.Add(deviceId);
        BluetoothScanReceived(deviceId, device, data, rssi, timeUTC);
    }

    private void BluetoothScanReceived(string deviceId, object device, byte[] data, double rssi, DateTime timeUTC)
    {
        // Drops adverts whose RSSI is zero within double.Epsilon, and adverts that arrive after
        // BluetoothScanStop has cleared the flag.
        if (Math.Abs(rssi) < double.Epsilon) return;
        if (!BluetoothIsScanning) return;

        // Only 22-byte advertising payloads go on; a 31-byte payload, for example, is logged at
        // trace level and dropped.
        if (data.Length != 22)
        {
            _bluetoothLogger.LogTrace("BluetoothScanReceived called with Data.Length != 22. {Length}", data.Length);
            return;
        }

        var scanData = new BluetoothScanData
        {
            BluetoothDeviceId = deviceId,
            AdvertisingData = data,
            Rssi = rssi,
            UTC = timeUTC
        };

        // The platform device object is passed on with the scan data, and DeviceConnect later
        // takes it.
        _bluetoothScanReceivedDelegate!(scanData, device);
    }

    public bool DeviceIsConnected(string bluetoothMac)
    {
        // False for any MAC with no stored manager, even while a connect is in progress.
        return _connectionManagers.TryGetValue(bluetoothMac, out var connectionManager) && connectionManager.IsConnected;
    }

    public void DeviceExistingConnect(string bluetoothMac, IDetectionService detectionService)
    {
        // Reconnects with the device object kept by the manager stored from an earlier connection
        // callback.
        if (_connectionManagers.TryGetValue(bluetoothMac, out var connectionManager) && connectionManager.Device is not null)
        {
            DeviceConnect(bluetoothMac, connectionManager.Device, detectionService);
        }
        else
        {
            _bluetoothLogger.LogError("Failed to find connection manager with {BluetoothMac}", bluetoothMac);
        }
    }

    public void DeviceConnect(string bluetoothMac, object bluetoothDevice, IDetectionService detectionService)
    {
        // Set before the connect call, so a disconnect callback for this attempt is reported as
        // FAILED.
        _tryingToConnect = true;
        // On Android the connect call is queued on the UI thread; on other platforms it runs on
        // the caller's thread.
        if (_platformDetails.Platform == DeviceTypeEnum.Android)
        {
            _threadManager.RunOnUiThread(() =>
            {
                // bluetoothMac is passed as the connection reference, and
                // BluetoothConnectionCallback reads it back as ConnectionRef to key both
                // dictionaries.
                BluetoothLocator.BluetoothHardware.ConnectDevice(bluetoothDevice, BluetoothConnectionCallback, bluetoothMac);
            });
        }
        else
        {
            BluetoothLocator.BluetoothHardware.ConnectDevice(bluetoothDevice, BluetoothConnectionCallback, bluetoothMac);
        }
    }

    private void BluetoothConnectionCallback(IConnectionManager connectionManager)
    {
        // Ignores callbacks whose reference is not a string, and those with no DeviceId.
        if (connectionManager.ConnectionRef is not string bluetoothMac) return;
        if (connectionManager.DeviceId is null) return;

        // Links this MAC to the door characteristic set when its device ID was seen on the 0666
        // scan.
        if (_legacyDoorDevice.Contains(connectionManager.DeviceId)) _legacyDoorDeviceMac.Add(bluetoothMac);

        if (connectionManager.IsConnected)
        {
            // added is false when a manager for this MAC is already stored, as on a reconnect; the
            // stored one is kept and the delegate is told which case occurred.
            var added = _connectionManagers.TryAdd(bluetoothMac, connectionManager);
            _bluetoothDeviceConnectedDelegate!(bluetoothMac, added);
        }
        else
        {
            _bluetoothLogger.LogTrace("Bluetooth device disconnected: {BluetoothMac}", bluetoothMac);

            // A disconnect during a connect attempt is reported as a FAILED open with no data; the
            // manager is still stored, and DeviceExistingConnect can later find its device.
            if (_tryingToConnect)
            {
                _connectionManagers.TryAdd(bluetoothMac, connectionManager);
                _deviceOpenResultDelegate!(bluetoothMac, "FAILED", null);
            }
        }
    }

    public void BluetoothServicesPrepare(string bluetoothMac)
    {
        // MACs linked to door adverts take the 0666 characteristics instead.
        if (_legacyDoorDeviceMac.Contains(bluetoothMac))
        {
            ProximityBluetoothServicesPrepare(bluetoothMac);
            return;
        }

        try
        {
            // Each BleCharacteristic getter calls GetCharacteristicBase again, so the callbacks
            // are set on the objects returned for this call.
            var characteristics = new List<ICharacteristic>(3);

            var characteristicWrite = BleCharacteristic.DeviceEncrypted;
            characteristicWrite.CallbackWrite = ResultWrite;

            characteristics.Add(characteristicWrite);

            var deviceFeedback = BleCharacteristic.DeviceFeedback;
            // Feedback notifications produce the open result through DeviceFeedback.
            deviceFeedback.CallbackNotify = DeviceFeedback;
            deviceFeedback.CallbackRead = ResultRead;

            characteristics.Add(deviceFeedback);

            var deviceToken = BleCharacteristic.DeviceToken;
            deviceToken.CallbackNotify = ResultNotify;
            deviceToken.CallbackRead = ResultRead;
            deviceToken.CallbackWrite = ResultWrite;

            characteristics.Add(deviceToken);

            // Removing and then adding replaces any list left by an earlier prepare for this MAC.
            _characteristics.TryRemove(bluetoothMac, out _);
            _characteristics.TryAdd(bluetoothMac, characteristics);

            // The ready delegate fires only when the connection manager's prepare callback runs,
            // and it passes the MAC back from ConnectionRef.
            if (_connectionManagers.TryGetValue(bluetoothMac, out var connectionManager) && connectionManager.ConnectionRef is not null)
                connectionManager.PrepareService(characteristics, cm =>
                {
                    _readyToOpenDeviceDelegate!((string)cm.ConnectionRef!);
                });
            else
                _bluetoothLogger.LogError("ConnectionManager for deviceMAC: {BluetoothMac} not found", bluetoothMac);
        }
        catch (Exception exception)
        {
            _bluetoothLogger.LogError(exception, "_deviceManager.PrepareService failed with {Exception}", exception.Message);
        }
    }

    /// <summary>
    /// Follows the same flow as BluetoothServicesPrepare on service 0666, but needs only a stored
    /// manager, without checking its ConnectionRef.
    /// </summary>
    public void ProximityBluetoothServicesPrepare(string bluetoothMac)
    {
        try
        {
            var characteristics = new List<ICharacteristic>(3);

            var characteristicWrite = BleCharacteristic.DoorEncrypted;
            characteristicWrite.CallbackWrite = ResultWrite;

            characteristics.Add(characteristicWrite);

            var deviceFeedback = BleCharacteristic.DoorFeedback;
            deviceFeedback.CallbackNotify = DeviceFeedback;
            deviceFeedback.CallbackRead = ResultRead;

            characteristics.Add(deviceFeedback);

            var deviceToken = BleCharacteristic.DoorToken;
            deviceToken.CallbackNotify = ResultNotify;
            deviceToken.CallbackRead = ResultRead;
            deviceToken.CallbackWrite = ResultWrite;

            characteristics.Add(deviceToken);

            _characteristics.TryRemove(bluetoothMac, out _);
            _characteristics.TryAdd(bluetoothMac, characteristics);

            if (_connectionManagers.TryGetValue(bluetoothMac, out var connectionManager))
                connectionManager.PrepareService(characteristics, cm =>
                {
                    _readyToOpenDeviceDelegate!((string)cm.ConnectionRef!);
                });
            else
                _bluetoothLogger.LogError("ConnectionManager for deviceMAC: {BluetoothMac} not found", bluetoothMac);
        }
        catch (Exception exception)
        {
            _bluetoothLogger.LogError(exception, "_deviceManager.PrepareService failed with {Exception}", exception.Message);
        }
    }

    /// <summary>
    /// Returns true once the write to the Encrypted characteristic is issued; the device's answer
    /// comes later through DeviceFeedback. Returns false if the MAC was never prepared, the
    /// characteristic is not Ready, or the write throws.
    /// </summary>
    public bool DeviceOpen(string bluetoothMac, long dorriBexId, byte[] encryptedData, IDetectionService detectionService)
    {
        try
        {
            if (_characteristics.TryGetValue(bluetoothMac, out var characteristics))
            {
                var characteristicWrite = characteristics.FirstOrDefault(c => c.Identity == "Encrypted");
                if (characteristicWrite is not null && characteristicWrite.Ready)
                {
                    characteristicWrite.Write(encryptedData, encryptedData.Length, true);
                    return true;
                }
            }
        }
        catch (Exception exception)
        {
            _bluetoothLogger.LogError(exception, "DeviceOpen Exception");
        }

        return false;
    }

    public string Decode(byte[] encodedData)
    {
        // Encoding.Default is UTF-8 on .NET Core and later, so the bytes are read as UTF-8 text.
        return Encoding.Default.GetString(encodedData);
    }

    private void DeviceFeedback(IConnectionManager connectionManager, string charIdentity, byte[] value)
    {
        _bluetoothLogger.LogInformation("DeviceFeedback notification received");
        // Feedback ends the connect attempt, so a disconnect after this is not reported as FAILED.
        _tryingToConnect = false;

        ResultNotify(connectionManager, charIdentity, value);

        var strValue = Decode(value);
        var bluetoothMac = (string)connectionManager.ConnectionRef!;
        // The open-result delegate gets both the decoded text and the raw bytes.
        _deviceOpenResultDelegate!(bluetoothMac, strValue, value);
    }

    public void DeviceDisconnect(string deviceMac)
    {
        // Unknown MACs are ignored; the flag is cleared first, so any disconnect callback that
        // follows is not reported as FAILED.
        if (_connectionManagers.TryGetValue(deviceMac, out var connectionManager))
        {
            _tryingToConnect = false;
            connectionManager.TerminateConnection();
        }
    }

    public void DeviceForget(string bluetoothDeviceMac)
    {
        if (bluetoothDeviceMac is null) return;

        // Removes the stored manager and characteristics without ending the connection; the MAC
        // stays in _legacyDoorDeviceMac.
        _connectionManagers.TryRemove(bluetoothDeviceMac, out var _);
        _characteristics.TryRemove(bluetoothDeviceMac, out _);
    }

    private void ResultRead(IConnectionManager connectionManager, string charIdentity, byte[] value)
    {
       if (value is not null) Decode(value);
    }

    private void ResultNotify(IConnectionManager connectionManager, string charIdentity, byte[] value)
    {
       if (value is not null) Decode(value);
    }

    private void ResultWrite(IConnectionManager connectionManager, string charIdentity, byte[] value)
    {
       if (value is not null) Decode(value);
    }

    /// <summary>
    /// Builds six characteristic descriptions. The door set uses service 0666 and the device set
    /// uses DEAF, and both use the same three characteristic UUIDs with the Identities Encrypted,
    /// Feedback and Token, which DeviceOpen matches by Identity.
    /// </summary>
    private static class BleCharacteristic
    {
        public static ICharacteristic DoorEncrypted
        {
            get
            {
                var ret = BluetoothLocator.BluetoothHardware.GetCharacteristicBase();
                ret.Service = "0666";
                ret.Characteristic = "D00F";
                ret.Identity = "Encrypted";
                return ret;
            }
        }

        public static ICharacteristic DoorFeedback
        {
            get
            {
                var ret = BluetoothLocator.BluetoothHardware.GetCharacteristicBase();
                ret.Service = "0666";
                ret.Characteristic = "BEEF";
                ret.Identity = "Feedback";
                return ret;
            }
        }

        public static ICharacteristic DoorToken
        {
            get
            {
                var ret = BluetoothLocator.BluetoothHardware.GetCharacteristicBase();
                ret.Service = "0666";
                ret.Characteristic = "DEAD";
                ret.Identity = "Token";
                return ret;
            }
        }

        public static ICharacteristic DeviceEncrypted
        {
            get
            {
                var ret = BluetoothLocator.BluetoothHardware.GetCharacteristicBase();
                ret.Service = "DEAF";
                ret.Characteristic = "D00F";
                ret.Identity = "Encrypted";
                return ret;
            }
        }

        public static ICharacteristic DeviceFeedback
        {
            get
            {
                var ret = BluetoothLocator.BluetoothHardware.GetCharacteristicBase();
                ret.Service = "DEAF";
                ret.Characteristic = "BEEF";
                ret.Identity = "Feedback";
                return ret;
            }
        }

        public static ICharacteristic DeviceToken
        {
            get
            {
                var ret = BluetoothLocator.BluetoothHardware.GetCharacteristicBase();
                ret.Service = "DEAF";
                ret.Characteristic = "DEAD";
                ret.Identity = "Token";
                return ret;
            }
        }
    }
}
