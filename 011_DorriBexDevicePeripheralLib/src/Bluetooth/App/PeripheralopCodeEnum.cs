namespace DorriBex.Device.PeripheralLib.Bluetooth.App
{
    /// <summary>
    /// Commands start at 0x01 and replies or notifications at 0x80; each group then increments
    /// implicitly, so new members must be appended to keep existing values.
    /// </summary>
    internal enum PeripheralopCodeEnum : byte
    {
        ZB_SERIAL_PROTOCOL_OP_PING = 0x01,
        ZB_SERIAL_PROTOCOL_OP_RESET,
        ZB_SERIAL_PROTOCOL_OP_BROADCAST,
        ZB_SERIAL_PROTOCOL_OP_SCAN,
        ZB_SERIAL_PROTOCOL_OP_CONNECT,
        ZB_SERIAL_PROTOCOL_OP_DISCONNECT,
        ZB_SERIAL_PROTOCOL_OP_TXDATA,
        ZB_SERIAL_PROTOCOL_OP_CONFIGURE,
        ZB_SERIAL_PROTOCOL_OP_LED,
        ZB_SERIAL_PROTOCOL_OP_RESPONSE = 0x80,
        ZB_SERIAL_PROTOCOL_OP_DETAILS,
        ZB_SERIAL_PROTOCOL_OP_STATUS,
        ZB_SERIAL_PROTOCOL_OP_CONNECTION,
        ZB_SERIAL_PROTOCOL_OP_RXDATA,
        ZB_SERIAL_PROTOCOL_OP_LOG,
    }
}
