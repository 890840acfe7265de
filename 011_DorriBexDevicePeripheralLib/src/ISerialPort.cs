/*
 * Byte-level serial port abstraction. Received chunks arrive through SerialDataReceived with a
 * tag, and BLED112Controller subscribes before calling StartRead.
 */
namespace DorriBex.Device.PeripheralLib
{
    public delegate void SerialDataReceivedEvent(byte[] data, object tag);
    public delegate void SerialDeviceClosedEvent(object Tag);

    public interface ISerialPort
    {
        event SerialDataReceivedEvent SerialDataReceived;

        void StartRead();
        void WriteData(byte[] data);
        void Close();
        void Open();
    }
}
