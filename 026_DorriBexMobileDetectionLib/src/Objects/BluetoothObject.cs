/*
 * Wraps one scanned device. The constructor decodes the scan's advertising bytes through
 * BroadcasterData and copies the decoded values into its own properties, so they stay readable
 * after Derez drops the decoded details and the platform handle.
 */
using DorriBex.Mobile.DetectionLib.Enumerations;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.DetectionLib.Objects
{
    internal class BluetoothObject : IBluetoothObject
    {
        public string BluetoothMac { get; private set; }
        public object BluetoothDevice { get; private set; }
        public string BluetoothDeviceId { get; private set; }

        public IBroadcasterData DeviceDetails { get; private set; }

        public DetectedDeviceTypeEnum DeviceType { get; private set; }

        public uint SiteCode { get; private set; }
        public ushort DeviceId { get; private set; }
        public ushort CustomerId { get; private set; }

        public byte Subtype { get; private set; }

        public BluetoothObject(IScanData scan, object bluetoothDevice)
        {
            BluetoothDevice = bluetoothDevice;
            BluetoothDeviceId = scan.BluetoothDeviceId;
            // If the payload is null or shorter than 22 bytes, the decoded fields keep their
            // defaults: the MAC is null, DeviceType is Unknown and the ids are zero.
            DeviceDetails = new BroadcasterData(scan.AdvertisingData);
            BluetoothMac = DeviceDetails.MacAddress;
            DeviceType = (DetectedDeviceTypeEnum) DeviceDetails.DeviceType;
            SiteCode = DeviceDetails.SiteId;
            DeviceId = DeviceDetails.DeviceId;
            CustomerId = DeviceDetails.CustomerId;
            Subtype = DeviceDetails.Subtype;
        }
        public void Derez()
        {
            BluetoothDevice = null;
            DeviceDetails = null;
        }
    }
}
