/*
 * Format codes carried as the unencrypted first packet byte; the providers match them exactly to
 * choose a decoder.
 */
namespace DorriBex.Common.BluetoothTransportLib.Enumerations
{
    public enum PacketTypeEnum : byte
    {
        LaneV1 = 0b00001010,
        LaneV2 = 0b00000011,
        LaneV2Session= 0b01000011,
        LaneV2HeadUnit = 0b10000011,
        LaneV2HeadUnitSession = 0b11000011,
        DoorV1 = 0b01010110,
    }
}
