/*
 * Status values for GPIO devices, counting up from OK at 0x01.
 */
namespace DorriBex.Device.PeripheralLib.GPIO.Protocol
{
    internal enum DeviceStatesEnum
    {
        ZB_SERIAL_PROTOCOL_STATUS_OK = 0x01,
        ZB_SERIAL_PROTOCOL_STATUS_FAILED,
        ZB_SERIAL_PROTOCOL_STATUS_RESET
    }
}
