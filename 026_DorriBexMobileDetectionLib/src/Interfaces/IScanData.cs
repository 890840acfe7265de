/*
 * One received advertisement: device identifier, raw payload bytes, signal strength and timestamp.
 */
using System;

namespace DorriBex.Mobile.DetectionLib.Interfaces
{
    public interface IScanData
    {
        string BluetoothDeviceId { get; set; }
        byte[] AdvertisingData { get; set; }
        double Rssi { get; set; }
        DateTime UTC { get; set; }
    }
}
