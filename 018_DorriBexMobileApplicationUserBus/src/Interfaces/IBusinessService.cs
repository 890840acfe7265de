/*
 * High-level facade offering scan state and start, an app-launch hook, the active devices, the
 * current customer id and manual opening of a chosen device.
 */
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides high level app business logic/behaviour
/// </summary>
public interface IBusinessService
{
    bool BluetoothIsScanning { get; }
    int HomeView_SessionCount { get; }
    void BluetoothScan_Start();
    void OnAppLaunched();
    List<IBluetoothObject> ActiveDevices { get; }
    /// <summary>
    /// Exposed as int here, while IDetectorService exposes ushort.
    /// </summary>
    int CustomerId_Current { get; }
    void OpenDevice_Manual(IBluetoothObject device);
}
