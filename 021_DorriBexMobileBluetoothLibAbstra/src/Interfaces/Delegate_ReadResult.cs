/*
 * Callback signature passing a connection, a characteristic identity and raw value bytes.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public delegate void Delegate_ReadResult(IConnectionManager connectionManager, string charIdentity, byte[] value);
}
