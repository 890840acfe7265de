/*
 * Keeps one PhyProximity per Bluetooth device id. Scan_Process decodes a device the first time its
 * id appears and feeds each scan to that device's tracker. ActiveDevices collects the devices
 * whose trackers are active, and Derez drops them all.
 */
using System;
using System.Collections.Generic;
using DorriBex.Mobile.DetectionLib.Interfaces;
using DorriBex.Mobile.DetectionLib.Objects;

namespace DorriBex.Mobile.DetectionLib.Proximity
{
    public class ProximityDetector : IDetector
    {
        readonly Dictionary<string, PhyProximity> _devices = new Dictionary<string, PhyProximity>();

        public ProximityDetector()
        {
        }

        public void Derez()
        {
            lock (_devices)
            {
                foreach (var d in _devices)
                    d.Value.Derez();

                _devices.Clear();

            }
        }

        public List<IBluetoothObject> ActiveDevices
        {
            get
            {
                var list = new List<IBluetoothObject>();
                lock (_devices)
                {
                    foreach (var d in _devices)
                    {
                        if (d.Value.IsActive())
                            list.Add(d.Value.Device);
                    }
                }
                return list;

            }
        }

        public void Scan_Process(IScanData scan, object bluetoothDevice)
        {

            PhyProximity device;
            lock (_devices)
            {
                // Once an id is stored, later payloads for that id are never decoded again.
                if (!_devices.TryGetValue(scan.BluetoothDeviceId, out device))
                {
                    var btObject = new BluetoothObject(scan, bluetoothDevice);
                    // Beacon types below 5 are not stored, so each of their scans is decoded
                    // afresh and then ignored.
                    if (btObject.DeviceDetails.DeviceType < 5) return;
                    device = new PhyProximity(btObject.DeviceDetails.SiteId, btObject);
                    _devices[scan.BluetoothDeviceId] = device;
                }

            }

            // Runs outside the dictionary lock, and any exception it raises is discarded.
            try
            {
                device.ProcessScan(scan);
            }
            catch (Exception)
            {
            }

        }

    }
}
