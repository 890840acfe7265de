/*
 * Callback signature raised with the address of a device ready to open.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Services;

public delegate void ReadyToOpenDeviceDelegate(string bluetoothDeviceMac);
