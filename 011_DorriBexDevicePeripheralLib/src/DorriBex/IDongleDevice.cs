/*
 * Common contract for the dongle controllers, implemented by PeripheralController over an
 * ITransport and by BLED112Controller over an ISerialPort. Callers issue commands through the
 * methods and receive results only through the events, which are raised as device messages arrive,
 * so handlers attached late miss earlier results. Some events are raised by only one
 * implementation, such as LogMessage by PeripheralController and DorriBexDongleFound by
 * BLED112Controller.
 */
using System.Drawing;

namespace DorriBex.Device.PeripheralLib.DorriBex
{
    public interface IDongleDevice
    {
        string Port { get; }
        string MacAddress { get; }
        string Version { get; }
        bool Connected { get; }
        DeviceDetails DeviceDetails { get; }

        void RebootDFU();
        void ResetDevice();
        void CloseConnection();

        void BroadcastDorriBex();
        void BroadcastBeacon();
        void BroadcastFast();
        void UpdateBroadcast(byte[] data);

        void SetBroadcast(byte[] data);

        void EnablePingTest(int interval);
        void SetPower(int txPower);

        void SetColour(Color color);
        
        void GetConnection();
        void ScanDevices(bool enable);
        void ScanDevices(bool enable, bool scanEDDD);
        void ScanDetail(string macAddress);
        void DisconnectClient();
        void SendResponse(string value);
        void SendResponse(byte value);

        void SendToken(byte[] data);

        event PingTestFailedEvent PingTestFailed;
        event DongleDeviceConnectionEvent ClientConnected;
        event DongleDeviceEvent ClientDisconnected;
        event DongleDeviceDataEvent ClientDorriBexId;
        event DongleDeviceAddressEvent DeviceDiscovered;
        event DongleDeviceEvent BroadcastingDetails;
        event DongleDeviceBroadcasterFoundEvent BroadcasterFound;
        event DongleDeviceFoundEvent DorriBexDongleFound;
        event DongleDeviceLogEvent LogMessage;
    }
}
