/*
 * Delegate signatures for IDongleDevice events. Each passes the raising device first, then the
 * data: raw bytes, an address with signed RSSI, connection or broadcaster details, or log text.
 */
namespace DorriBex.Device.PeripheralLib.DorriBex
{
    public delegate void DongleDeviceEvent(IDongleDevice device);
    public delegate void DongleDeviceConnectionEvent(IDongleDevice device, ConnectionData client);
    public delegate void DongleDeviceDataEvent(IDongleDevice device, byte[] data);
    public delegate void DongleDeviceAddressEvent(IDongleDevice device, string address, sbyte rssi);
    public delegate void DongleDeviceBroadcasterFoundEvent(IDongleDevice device, string macAddress, DeviceDetails deviceDetails);
    public delegate void DongleDeviceFoundEvent(IDongleDevice device, string address, sbyte rssi, byte deviceId);
    public delegate void DongleDeviceLogEvent(IDongleDevice device, string message);
}
