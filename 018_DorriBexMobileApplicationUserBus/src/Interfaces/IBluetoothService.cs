/*
 * Contract for the Bluetooth layer, which scans and connects, disconnects, forgets and opens
 * devices addressed by string. Initialise takes the four callbacks that report scan results,
 * connections, readiness to open and open results. IDetectorService exposes On* methods with
 * matching signatures.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Services;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBluetoothService
{
    bool BluetoothIsScanning { get; }

    bool Initialise(
        BluetoothScanReceivedDelegate bluetoothScanReceivedDelegate,
        BluetoothDeviceConnectedDelegate bluetoothDeviceConnectedDelegate,
        ReadyToOpenDeviceDelegate readyToOpenGateDelegate,
        DeviceOpenResultDelegate gateOpenResultDelegate);

    bool BluetoothScanStart(bool force = false);
    void BluetoothScanStop(bool force = false);
    void BluetoothScanRestart();
    bool DeviceIsConnected(string bluetoothMac);
    /// <summary>
    /// The platform device is passed as an untyped object, and the detection service is supplied on
    /// each call.
    /// </summary>
    void DeviceConnect(string bluetoothMac, object bluetoothDevice, IDetectionService detectionService);
    void DeviceExistingConnect(string bluetoothMac, IDetectionService detectionService);
    void DeviceDisconnect(string deviceId);
    void DeviceForget(string bluetoothDeviceMac);
    void BluetoothServicesPrepare(string bluetoothMac);
    /// <summary>
    /// Sends already-encrypted payload bytes for the given id; the bool result is the
    /// implementation's success flag.
    /// </summary>
    bool DeviceOpen(string bluetoothMac, long dorriBexId, byte[] encryptedData, IDetectionService detectionService);
}
