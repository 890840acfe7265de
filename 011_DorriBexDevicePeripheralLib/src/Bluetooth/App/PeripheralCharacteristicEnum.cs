namespace DorriBex.Device.PeripheralLib.Bluetooth.App
{
    /// <summary>
    /// The values count up from 0, so inserting a member shifts every value that follows it and
    /// breaks the wire format.
    /// </summary>
    internal enum PeripheralCharacteristicEnum : byte
    {
        ZB_SERIAL_PROTOCOL_TXDATA_CHAR_INVALID,
        ZB_SERIAL_PROTOCOL_TXDATA_CHAR_ZIPBYID,
        ZB_SERIAL_PROTOCOL_TXDATA_CHAR_SECUREID,
        ZB_SERIAL_PROTOCOL_TXDATA_CHAR_RESPONSE,
        ZB_SERIAL_PROTOCOL_TXDATA_CHAR_TOKEN
    }
}
