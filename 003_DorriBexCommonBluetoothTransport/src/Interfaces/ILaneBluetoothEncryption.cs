/*
 * Lane packet contract: one Decrypt reports ID, RSSI, session token and head-unit flag for any
 * lane format, while EncryptV1 and two EncryptV2 overloads build those packets.
 */
using Microsoft.Extensions.Logging;

namespace DorriBex.Common.BluetoothTransportLib.Interfaces
{
    public interface ILaneBluetoothEncryption
    {
        bool Decrypt(byte[] data, string macAddress, ILogger logger, out long dorriBexId, out double rssi, out long sessionToken, out bool headUnit);

        byte[] EncryptV1(long dorriBexId, string macAddress);

        byte[] EncryptV2(string macAddress, long dorriBexId, double rssi, bool headUnit);

        byte[] EncryptV2(string macAddress, long dorriBexId, double rssi, long sessionToken, bool headUnit);
    }
}
