/*
 * Describes one device characteristic by identity, service and characteristic strings, with a
 * readiness flag, a value and three result callbacks.
 */
namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public interface ICharacteristic
    {
        // Set
        string Identity { get; set; }
        string Service { get; set; }
        string Characteristic { get; set; }
        bool Ready { get; set; }

        // Optional
        byte[] Value { get; set; }
        /// <summary>
        /// All three callbacks share the Delegate_ReadResult signature.
        /// </summary>
        Delegate_ReadResult CallbackRead { get; set; }
        Delegate_ReadResult CallbackWrite { get; set; }
        Delegate_ReadResult CallbackNotify { get; set; }

        // Methods
        void Read();
        void Write(byte[] data, int maxLength, bool withCallback);
    }
}
