/*
 * Result bytes for DFU replies. Success is 0x01, and the numbering skips 0x09, going from 0x08 to
 * 0x0A.
 */
namespace DorriBex.Device.PeripheralLib.Bluetooth.DFU
{
    internal enum DFUresultCode : byte
    {
        InvalidCode = 0x00,
        Success = 0x01,
        NotSupported = 0x02,
        InvalidParameter = 0x03,
        InsufficientResources = 0x04,
        InvalidObject = 0x05,
        InvalidSignature = 0x06,
        UnsupportedType = 0x07,
        OperationNotPermitted = 0x08,
        OperationFailed = 0x0A,
        ExtendedError = 0x0B
    }
}
