namespace DorriBex.Device.PeripheralLib.Bluetooth.App
{
    /// <summary>
    /// Result code found at byte 2 of a response.
    /// </summary>
    internal enum PeripheralresultCode : byte
    {
        ZB_SERIAL_PROTOCOL_RES_CODE_INVALID = 0,
        ZB_SERIAL_PROTOCOL_RES_CODE_SUCCESS
    }
}
