/*
 * Detection engine contract. Its On* methods match the signatures of the four Bluetooth callback
 * delegates, so they can be passed to IBluetoothService.Initialise. It also exposes the current
 * detection type, the customer id and the devices open for manual opening.
 */
using DorriBex.Mobile.DetectionLib.Enumerations;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IDetectorService
{
    void DetectionStart();
    void DetectionStop();
    /// <summary>
    /// Setters do not enforce DateTimeKind.Utc, so callers must supply UTC values.
    /// </summary>
    DateTime BluetoothScanStartedUTC { get; set; }
    DateTime SupportBtnPressedUTC { get; set; }

    void OnDeviceOpenResult(string bluetoothDeviceMac, string result, byte[] byteResults);
    void OnBluetoothDeviceConnected(string bluetoothDeviceMac, bool newDevice);
    bool Initialise();
    bool IsDetecting { get; }
    void OnReadyToOpenDevice(string bluetoothDeviceMac);
    void OnBluetoothScanReceived(IScanData scanData, object bluetoothDevice);
    List<IBluetoothObject> ActiveManualDevices { get; }
    void OpenDevice_Manual(IBluetoothObject device);
    ushort CustomerId_Current { get; }
    DetectionTypeEnum DetectionType { get; }
}
