/*
 * Result byte for GPIO replies: zero means invalid and one means success.
 */
namespace DorriBex.Device.PeripheralLib.GPIO.Protocol
{
    internal enum ResultEnum
    {
        ZB_SERIAL_PROTOCOL_RES_CODE_INVALID = 0x00,
        ZB_SERIAL_PROTOCOL_RES_CODE_SUCCESS
    }
}
