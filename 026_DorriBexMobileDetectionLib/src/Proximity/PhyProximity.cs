/*
 * Tracks how steadily one decoded broadcaster is heard. ProcessScan shifts a five-slot history of
 * arrival times for each scan at -88 or stronger. IsActive is true only when the oldest of those
 * five falls within the last 2.5 seconds, meaning five strong scans arrived in that window. Both
 * methods lock the instance, so scans and queries can come from different threads.
 */
using System;
using DorriBex.Mobile.DetectionLib.Enumerations;
using DorriBex.Mobile.DetectionLib.Interfaces;
using DorriBex.Mobile.DetectionLib.Objects;

namespace DorriBex.Mobile.DetectionLib.Proximity
{
    class PhyProximity
    {
        public DetectedDeviceTypeEnum DeviceType { get; private set; } = DetectedDeviceTypeEnum.Unknown;
       public DetectionTypeEnum DetectionType { get; } = DetectionTypeEnum.Proximity;
        public uint SiteCode { get; private set; }
        public BluetoothObject Device { get; set; }

        /// <summary>
        /// These read through Device, so they work only while Device is set.
        /// </summary>
        public string BluetoothDeviceId => Device.BluetoothDeviceId;
        public object BluetoothDevice => Device.BluetoothDevice;

        public string BluetoothMac => Device.DeviceDetails.MacAddress;

        private DateTime? _last1Scan;
        private DateTime? _last2Scan;
        private DateTime? _last3Scan;
        private DateTime? _last4Scan;
        private DateTime? _last5Scan;

  

        public byte Subtype => Device.DeviceDetails.Subtype;

        public byte Modifier => Device.DeviceDetails.Modifier;
        public PhyProximity(uint siteCode, BluetoothObject device)
        {
            SiteCode = siteCode;
            DeviceType = (DetectedDeviceTypeEnum)device.DeviceDetails.DeviceType;

            Device = device;
        }

        public void ProcessScan(IScanData scanData)
        {
            lock (this)
            {
                if (scanData.Rssi < -88)  return;

                _last5Scan = _last4Scan;
                _last4Scan = _last3Scan;
                _last3Scan = _last2Scan;
                _last2Scan = _last1Scan;
                // The arrival time comes from the clock, not from the scan's UTC field.
                _last1Scan = DateTime.UtcNow;

            }
        }

        public void Derez()
        {
            Device = null;
        }

        public bool IsActive()
        {
            // Example: with scans at 0, 0.5, 1, 1.5 and 2 s, a query at 2.2 s finds the oldest
            // scan after the cutoff and returns true, while a query at 2.6 s returns false.
            var at = DateTime.UtcNow.AddMilliseconds(-2500);

            lock (this)
            {
                if (_last5Scan == null) return false;

                if (_last5Scan > at) return true;

            }
            return false;
        }


    }
}
