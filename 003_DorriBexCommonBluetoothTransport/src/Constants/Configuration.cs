/*
 * Shared constants for the Bluetooth link: a packet length of 18, matching the 18-byte buffers the
 * providers build, plus service identifiers and three named characteristic identifiers.
 */
namespace DorriBex.Common.BluetoothTransportLib.Constants
{
    public static class Configuration
    {
        public const int BluetoothPacketLength = 18;

        public const string LaneServiceUUID = "DEAF";
        public const string DoorServiceUUID = "0666";

        public const string EncryptedIdentity = "Encrypted";
        public const string FeedbackIdentity = "Feedback";
        public const string TokenIdentity = "Token";

        public const string EncryptedCharacteristic = "D00F";
        public const string FeedbackCharacteristic = "BEEF";
        public const string TokenCharacteristic = "DEAD";
    }
}
