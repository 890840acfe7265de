/*
 * Op code bytes for the DFU protocol. Requests run from 0x00 to 0x0C, with Response at 0x60 and
 * Invalid at 0xFF.
 */
namespace DorriBex.Device.PeripheralLib.Bluetooth.DFU
{
    internal enum DFUopCodeEnum : byte
    {
        None = 0x00,
        CreateObject = 0x01,
        SetPRN = 0x02,
        CalcCheckSum = 0x03,
        Execute = 0x04,
        ReadError = 0x05,
        ReadObject = 0x06,
        GetSerialMTU = 0x07,
        WriteObject = 0x08,
        Ping = 0x09,
        HardwareVersion = 0x0A,
        FirmwareVersion = 0x0B,
        Abort = 0x0C,
        Response = 0x60,
        Invalid = 0xFF
    }
}
