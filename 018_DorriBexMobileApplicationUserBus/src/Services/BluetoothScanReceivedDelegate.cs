/*
 * Callback signature for one scan result together with the untyped platform device object.
 */
using DorriBex.Mobile.DetectionLib.Enumerations;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Services;

public delegate void BluetoothScanReceivedDelegate(IScanData scanData, object bluetoothDevice);
