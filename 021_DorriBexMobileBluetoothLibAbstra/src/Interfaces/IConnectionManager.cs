/*
 * Represents one device connection: its untyped device and id, characteristics keyed by string,
 * connecting and disconnecting state flags, and a settable ConnectionRef object.
 */
using System.Collections.Generic;

namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public interface IConnectionManager
    {
        object Device { get; }
        string DeviceId { get; }
        Dictionary<string, ICharacteristic> DeviceChars { get; set; }
        bool IsConnected { get; }
        bool IsConnecting { get; }
        bool IsDisconnecting { get; }
        object ConnectionRef { get; set; }

        /// <summary>
        /// Takes new characteristics and a callback that receives a connection manager.
        /// </summary>
        void PrepareService(List<ICharacteristic> newChars, Delegate_ConnectionManager callback);
        void TerminateConnection();
        void Derez();
    }
}
