namespace DorriBex.Mobile.Application.User.BusinessLib.Services;

/// <summary>
/// Callback signature for a device connection, carrying a new-device flag.
/// </summary>
public delegate void BluetoothDeviceConnectedDelegate(string bluetoothDeviceMac, bool newDevice);
