/*
 * Callback signature for an open attempt's result, as text plus raw bytes.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Services;

public delegate void DeviceOpenResultDelegate(string bluetoothDeviceMac, string result, byte[] byteResult);
