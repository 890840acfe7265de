/*
 * Reversible transforms of integers and byte arrays. Every bit method runs one shared reversal
 * loop sized to its type, and every Xor overload runs one shared loop given the key's width in
 * bytes.
 */
using System;
using DorriBex.Common.EncryptionLib.Interfaces;

namespace DorriBex.Common.EncryptionLib.Providers
{
    /// <summary>
    /// Reversible scrambling, not encryption. The bit forms reverse the order of the value's bits
    /// (so Encode and Decode are the same step); Xor combines each input byte with the value's
    /// little-endian bytes in turn, so applying the same Xor twice gives the input back.
    /// </summary>
    public class ObfusticationProvider : IObfusticationProvider
    {
        /// <summary>
        /// Moves the low bit of value into result, bits times. For example, with bits 8, 0b00000110
        /// becomes 0b01100000. Only the low bits are read, so the result fits the narrower type.
        /// </summary>
        private static ulong Reverse(ulong value, int bits)
        {
            ulong result = 0;
            for (int i = 0; i < bits; i++)
            {
                result = (result << 1) | (value & 1);
                value >>= 1;
            }
            return result;
        }

        public ulong ULongBitEncode(ulong value) => Reverse(value, 64);
        public ulong ULongBitDecode(ulong value) => Reverse(value, 64);
        /// <summary>
        /// Signed values are first cast to the unsigned type of the same width, so the sign bit is
        /// reversed like any other. For int, -1 stays -1 and 1 becomes int.MinValue.
        /// </summary>
        public long LongBitEncode(long value) => (long)Reverse((ulong)value, 64);
        public long LongBitDecode(long value) => (long)Reverse((ulong)value, 64);
        public uint UIntBitEncode(uint value) => (uint)Reverse(value, 32);
        public uint UIntBitDecode(uint value) => (uint)Reverse(value, 32);
        public int IntBitEncode(int value) => (int)Reverse((uint)value, 32);
        public int IntBitDecode(int value) => (int)Reverse((uint)value, 32);
        public ushort UShortBitEncode(ushort value) => (ushort)Reverse(value, 16);
        public ushort UShortBitDecode(ushort value) => (ushort)Reverse(value, 16);
        public short ShortBitEncode(short value) => (short)Reverse((ushort)value, 16);
        public short ShortBitDecode(short value) => (short)Reverse((ushort)value, 16);
        public byte ByteBitEncode(byte value) => (byte)Reverse(value, 8);
        public byte ByteBitDecode(byte value) => (byte)Reverse(value, 8);
        public sbyte SByteBitEncode(sbyte value) => (sbyte)Reverse((byte)value, 8);
        public sbyte SByteBitDecode(sbyte value) => (sbyte)Reverse((byte)value, 8);

        /// <summary>
        /// Byte i is XORed with byte (i mod width) of the key, lowest byte first. For example, with
        /// the uint key 0x11223344, input bytes 0 to 4 use 0x44, 0x33, 0x22, 0x11, 0x44. The input
        /// array is left unchanged, and an empty input gives an empty result.
        /// </summary>
        private static byte[] Xor(byte[] input, ulong xorValue, int width)
        {
            var result = new byte[input.Length];
            for (int i = 0; i < input.Length; i++)
                result[i] = (byte)(input[i] ^ (byte)(xorValue >> (8 * (i % width))));
            return result;
        }

        /// <summary>
        /// The overload picks the width. A key of 5 typed as ulong changes only every eighth byte,
        /// because its upper key bytes are zero, while the same 5 as a byte changes every byte.
        /// </summary>
        public byte[] Xor(byte[] input, ulong xorValue) => Xor(input, xorValue, 8);
        public byte[] Xor(byte[] input, uint xorValue) => Xor(input, xorValue, 4);
        public byte[] Xor(byte[] input, ushort xorValue) => Xor(input, xorValue, 2);
        public byte[] Xor(byte[] input, byte xorValue) => Xor(input, xorValue, 1);
    }
}
