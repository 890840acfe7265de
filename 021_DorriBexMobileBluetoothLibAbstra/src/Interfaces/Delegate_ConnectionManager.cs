/*
 * Callback signature that receives the connection manager it concerns.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public delegate void Delegate_ConnectionManager(IConnectionManager connectionManager);
}
