/*
 * Door packet contract: decode a packet keyed by a MAC address, or build one from ID and RSSI.
 */
using Microsoft.Extensions.Logging;

namespace DorriBex.Common.BluetoothTransportLib.Interfaces
{
    public interface IDoorBluetoothEncryption
    {
        bool Decrypt(byte[] data, string macAddress, ILogger logger, out long dorriBexId, out double rssi);

        byte[] EncryptV1(string macAddress, long dorriBexId, double rssi);
    }
}
