/*
 * Settable scan holder; its extra BluetoothDevice property is not part of IScanData, so callers
 * need this type to reach it.
 */
using System;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.DetectionLib.Objects
{
    public class ScanDataObject : IScanData
    {
        public string BluetoothDeviceId { get; set; }
        public object BluetoothDevice { get; set; }
        public byte[] AdvertisingData { get; set; }
        public double Rssi { get; set; }
        public DateTime UTC { get; set; }
    }
}
