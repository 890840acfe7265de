/*
 * Message link for PeripheralController. Commands go out through SendData, and RegisterResponse
 * takes a handler for incoming byte messages.
 */
namespace DorriBex.Device.PeripheralLib
{
    public delegate void MessageReceivedDelegate(byte[] data);

    public enum TransportTypeEnum
    {
        Serial,
        SerialBluetooth,
        OnBoardBluetooth
    }
    public interface ITransport
    {
        void RegisterResponse(MessageReceivedDelegate responseHandler);
        void SendData(byte[] data);

        TransportTypeEnum TransportType { get; }
    }
}
