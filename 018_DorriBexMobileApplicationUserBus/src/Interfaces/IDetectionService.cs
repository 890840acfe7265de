/*
 * Feeds raw Bluetooth scan data, with its platform device object, into detection, which is started
 * and stopped explicitly.
 */
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IDetectionService
{
    void BluetoothScanProcess(IScanData scanData, object bluetoothDevice);
    void DetectionStart();
    void DetectionStop();
}
