/*
 * Contract for a reader that names its credential type and raises CredentialPresented with the
 * value read.
 */
namespace DorriBex.Device.PeripheralLib.Readers
{
    public delegate void CredentialPresentedEvent(ICredentialReader device, string barcode);
    public interface ICredentialReader
    {
        CredentialReaderEnum CredentialType { get; }
        event CredentialPresentedEvent CredentialPresented;
    }
}
