/*
 * Contract for bit-level encoding of every integer width, signed and unsigned, from 64 bits down
 * to 8. Each encode method has a decode method of the same type. The Xor overloads combine a byte
 * array with a key of 8, 4, 2 or 1 bytes and return a byte array.
 */
namespace DorriBex.Common.EncryptionLib.Interfaces
{
    public interface IObfusticationProvider
    {
        ulong ULongBitEncode(ulong value);

        ulong ULongBitDecode(ulong value);

        long LongBitEncode(long value);

        long LongBitDecode(long value);

        uint UIntBitEncode(uint value);

        uint UIntBitDecode(uint value);

        int IntBitEncode(int value);

        int IntBitDecode(int value);

        ushort UShortBitEncode(ushort value);

        ushort UShortBitDecode(ushort value);

        short ShortBitEncode(short value);

        short ShortBitDecode(short value);

        byte ByteBitEncode(byte value);

        byte ByteBitDecode(byte value);

        sbyte SByteBitEncode(sbyte value);

        sbyte SByteBitDecode(sbyte value);

        byte[] Xor(byte[] input, ulong xorValue);

        byte[] Xor(byte[] input, uint xorValue);

        byte[] Xor(byte[] input, ushort xorValue);

        byte[] Xor(byte[] input, byte xorValue);
    }
}
