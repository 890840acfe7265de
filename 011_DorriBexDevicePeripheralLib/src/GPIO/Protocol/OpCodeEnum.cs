/*
 * GPIO protocol op codes. Requests count up from 0x01 and replies use 0x80.
 */
namespace DorriBex.Device.PeripheralLib.GPIO.Protocol
{
    internal enum OpCodeEnum
    {
        ZB_SERIAL_PROTOCOL_OP_PING = 0x01,
        ZB_SERIAL_PROTOCOL_OP_RESET,
        ZB_SERIAL_PROTOCOL_OP_MASTER,
        ZB_SERIAL_PROTOCOL_OP_STATUS,
        ZB_SERIAL_PROTOCOL_OP_RESPONSE = 0x80
    }
}
