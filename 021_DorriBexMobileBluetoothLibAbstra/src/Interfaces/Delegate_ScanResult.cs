/*
 * Scan callback passing a device id, an untyped device object, raw bytes, an rssi value and a UTC
 * time.
 */
using System;

namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public delegate void Delegate_ScanResult(string deviceId, object device, byte[] data, double rssi, DateTime timeUTC);
}
