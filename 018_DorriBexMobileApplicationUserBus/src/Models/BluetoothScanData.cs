/*
 * Carries one Bluetooth advertisement reading as IScanData for detection: the device ID, the raw
 * advertising bytes, the signal strength and the UTC time.
 */
using System;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.Application.User.BusinessLib.Models
{
    public struct BluetoothScanData : IScanData
    {
        public string BluetoothDeviceId { get; set; }
        public byte[] AdvertisingData { get; set; }
        public double Rssi { get; set; }
        public DateTime UTC { get; set; }
    }
}
