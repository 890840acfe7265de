/*
 * Kinds of credential reader, with None as the zero default.
 */
namespace DorriBex.Device.PeripheralLib
{
    public enum CredentialReaderEnum
    {
        None = 0,
        LicencePlate,
        Bluetooth,
        Barcode
    }
}
