namespace DorriBex.Device.PeripheralLib.Bluetooth.App
{
    /// <summary>
    /// Selector value sent in byte 2 of a broadcast command.
    /// </summary>
    internal enum PeripheralBroadcastEnum : byte
    {
        ZB_SERIAL_PROTOCOL_BROADCAST_OFF = 0x00,
        ZB_SERIAL_PROTOCOL_BROADCAST_SETTINGS = 0x01,
        ZB_SERIAL_PROTOCOL_BROADCAST_BEACON = 0x02,
    }
}
