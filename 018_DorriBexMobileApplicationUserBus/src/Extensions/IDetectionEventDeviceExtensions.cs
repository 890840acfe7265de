/*
 * Lets callers ask a Bluetooth object directly whether its device type is manual-open.
 */
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Extensions;

public static class IDetectionEventDeviceExtensions
{
    public static bool IsManualOpen(this IBluetoothObject device) =>
        device.DeviceType.IsManualOpen();
}
