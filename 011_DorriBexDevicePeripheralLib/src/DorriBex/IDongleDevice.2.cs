/*
 * Declares the contract for a dongle device: read-only identity and connection properties, events
 * that subscribers receive for connection, discovery, ping failure and log messages, and methods
 * for broadcasting, scanning, replies, power and colour.
 */
using System;
using System.Drawing;

namespace DorriBex.Device.PeripheralLib.DorriBex
{
    public interface IDongleDevice
    {
        string MacAddress { get; }
        string Version { get; }
        bool Connected { get; }
        string Port { get; }
        DeviceDetails DeviceDetails { get; }
        event PingTestFailedEvent PingTestFailed;
        event DongleDeviceConnectionEvent ClientConnected;
        event DongleDeviceEvent BroadcastingDetails;
        event DongleDeviceEvent ClientDisconnected;
        event DongleDeviceDataEvent ClientDorriBexId;
        event DongleDeviceAddressEvent DeviceDiscovered;
        event DongleDeviceBroadcasterFoundEvent BroadcasterFound;
        event DongleDeviceFoundEvent DorriBexDongleFound;
        event DongleDeviceLogEvent LogMessage;

        void CloseConnection();
        void RebootDFU();
        void ResetDevice();
        void BroadcastDorriBex();
        void BroadcastBeacon();
        void BroadcastFast();
        void GetConnection();
        void ScanDevices(bool enable);
        void ScanDevices(bool enable, bool scanEDDD);
        void ScanDetail(string macAddress);
        void DisconnectClient();
        /// <summary>
        /// Responses can be passed as a string or, through the overload below, as a single byte.
        /// </summary>
        void SendResponse(string value);
        void SendResponse(byte value);
        void SendToken(byte[] data);
        void UpdateBroadcast(byte[] data);
        void EnablePingTest(int interval);
        void SetPower(int txPower);
        /// <summary>
        /// Color comes from System.Drawing, which is why that namespace is imported.
        /// </summary>
        void SetColour(Color color);
        void SetBroadcast(byte[] data);
    }
    /// <summary>
    /// Takes no arguments, so PingTestFailed handlers get no details about the failure.
    /// </summary>
    public delegate void PingTestFailedEvent();
}
