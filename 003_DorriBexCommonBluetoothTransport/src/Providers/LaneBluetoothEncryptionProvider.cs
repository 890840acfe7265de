/*
 * Packs lane credentials into Bluetooth packets and unpacks them, using the uppercased,
 * colon-padded MAC address as an XOR key. V1 is an 18-digit decimal ID XORed in full. The V2
 * formats are 18 binary bytes holding type, RSSI, a 40-bit ID, either random filler or a 64-bit
 * session token, and a check byte, with byte 0 left unencrypted. Decrypt matches byte 0 against
 * the packet types, hands off to DecryptV1, DecryptV2 or DecryptV2Session, and sets the head-unit
 * flag itself.
 */
using Microsoft.Extensions.Logging;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Text;
using DorriBex.Common.BluetoothTransportLib.Enumerations;
using DorriBex.Common.BluetoothTransportLib.Interfaces;

namespace DorriBex.Common.BluetoothTransportLib.Providers
{
    public class LaneBluetoothEncryptionProvider : ILaneBluetoothEncryption
    {
        /// <summary>
        /// Outputs start at zero or false so a false return reports defaults; headUnit is set
        /// before decoding and stays true even if a head-unit packet then fails its check.
        /// </summary>
        public bool Decrypt(byte[] data, string macAddress, ILogger logger, out long dorriBexId, out double rssi, out long sessionToken, out bool headUnit)
        {
            dorriBexId = 0;
            rssi = 0;
            sessionToken = 0;
            headUnit = false;

            // A V1 packet has no type byte of its own: with a 0-padded ID and a :-padded MAC, the
            // first cipher byte is 0x30 ^ 0x3A = 0x0A, which equals LaneV1.
            if (data[0] == (byte)PacketTypeEnum.LaneV1)
                return DecryptV1(data, macAddress, logger, out dorriBexId);
            if (data[0] == (byte)PacketTypeEnum.LaneV2)
                return DecryptV2(data, macAddress, logger, out dorriBexId, out rssi);
            if (data[0] == (byte)PacketTypeEnum.LaneV2Session)
                return DecryptV2Session(data, macAddress, logger, out dorriBexId, out rssi, out sessionToken);
            if (data[0] == (byte)PacketTypeEnum.LaneV2HeadUnit)
            {
                headUnit = true;
                return DecryptV2(data, macAddress, logger, out dorriBexId, out rssi);
            }
            if (data[0] == (byte)PacketTypeEnum.LaneV2HeadUnitSession)
            {
                headUnit = true;
                return DecryptV2Session(data, macAddress, logger, out dorriBexId, out rssi, out sessionToken);
            }

            return false;
        }

        /// <summary>
        /// Reverses the whole buffer, byte 0 included, and parses characters 6 to 17 as the ID, so
        /// only the last 12 digits count; a buffer under 18 bytes makes Substring throw.
        /// </summary>
        private bool DecryptV1(byte[] data, string macAddress, ILogger logger, out long dorriBexId)
        {
            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var eMac = Encoding.ASCII.GetBytes(pMac);

            var bytes = Decrypt(eMac, data, 0);
            var strVal = Encoding.ASCII.GetString(bytes);

            if (!long.TryParse(strVal.Substring(6, 12), out dorriBexId))
            {
                logger.LogError("Unable to parse DorriBexId {dorriBexId}", strVal);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decodes the V2 layout shared with the head-unit type: XOR from byte 1, check byte over
        /// bytes 0 to 16, signed RSSI in byte 1 and a big-endian ID in bytes 2 to 6; bytes 7 to 16
        /// are not read.
        /// </summary>
        private bool DecryptV2(byte[] data, string macAddress, ILogger logger, out long dorriBexId, out double rssi)
        {
            dorriBexId = 0;
            rssi = 0;

            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var eMac = Encoding.ASCII.GetBytes(pMac);

            var bytes = Decrypt(eMac, data, 1); // Ignore the first byte; it's the version code.

            var checkByte = CalcCheckByte(bytes, 17); // Check Byte is the last byte.
            if (checkByte != bytes[17])
            {
                logger.LogError("Invalid Check Byte {checkByte}, {expectedCheckByte}",checkByte , bytes[17]);
                return false;
            }

            // Byte 1 is read as signed: 0xC4 gives -60.
            rssi = ((sbyte)bytes[1]);
            bytes[1] = (byte)(sbyte)Math.Min(Math.Max(rssi, -127), 127);


            //Dorribex ID Will never be negative, or bigger than Long.MaxValue.
            dorriBexId |= ((long)bytes[2]) << 32;
            // With the byte 2 shift above, ID bytes 01 02 03 04 05 rebuild to 0x0102030405.
            dorriBexId |= ((long)bytes[3]) << 24;
            dorriBexId |= ((long)bytes[4]) << 16;
            dorriBexId |= ((long)bytes[5])<< 8;
            dorriBexId |= ((long)bytes[6]);

            return true;
        }

        /// <summary>
        /// Same checks and ID layout as DecryptV2, plus a session token in bytes 7 to 14.
        /// </summary>
        private bool DecryptV2Session(byte[] data, string macAddress, ILogger logger, out long dorriBexId, out double rssi, out long sessionToken)
        {
            dorriBexId = 0;
            rssi = 0;
            sessionToken = 0;

            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var eMac = Encoding.ASCII.GetBytes(pMac);

            var bytes = Decrypt(eMac, data, 1); // Ignore the first byte; it's the version code.

            var checkByte = CalcCheckByte(bytes, 17); // Check Byte is the last byte.
            if (checkByte != bytes[17])
            {
                logger.LogError("Invalid Check Byte {checkByte}, {expectedCheckByte}", checkByte, bytes[17]);
                return false;
            }

            rssi = ((sbyte)bytes[1]);
            bytes[1] = (byte)(sbyte)Math.Min(Math.Max(rssi, -127), 127);

            //Dorribex ID Will never be negative, or bigger than Long.MaxValue.
            dorriBexId |= ((long)bytes[2]) << 32;
            dorriBexId |= ((long)bytes[3]) << 24;
            dorriBexId |= ((long)bytes[4]) << 16;
            dorriBexId |= ((long)bytes[5]) << 8;
            dorriBexId |= ((long)bytes[6]);

            // Bytes 7 to 14 rebuild the token big-endian across all 64 bits, so a token whose byte
            // 7 is 0x80 or more comes back negative, matching how EncryptV2 split it.
            sessionToken |= ((long)bytes[7]) << 56;
            sessionToken |= ((long)bytes[8]) << 48;
            sessionToken |= ((long)bytes[9]) << 40;
            sessionToken |= ((long)bytes[10]) << 32;
            sessionToken |= ((long)bytes[11]) << 24;
            sessionToken |= ((long)bytes[12]) << 16;
            sessionToken |= ((long)bytes[13]) << 8;
            sessionToken |= ((long)bytes[14]);

            return true;
        }



        /// <summary>
        /// Writes the ID as decimal text, zero-padded to 18 characters, and XORs it with the key
        /// from byte 0: ID 42 becomes sixteen '0' characters followed by 42. DecryptV1 reads only
        /// the last 12 characters, so this round-trips IDs of up to 12 digits.
        /// </summary>
        public byte[] EncryptV1(long dorriBexId, string macAddress)
        {
            var pZipId = dorriBexId.ToString().PadLeft(18, '0'); ; // Pad the DorriBex ID to 18 characters with 0
            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var zipByte = Encoding.ASCII.GetBytes(pZipId);
            var eMac = Encoding.ASCII.GetBytes(pMac);

            return Encrypt(eMac, zipByte, 0);
        }

        /// <summary>
        /// Builds a LaneV2 or LaneV2HeadUnit packet; byte 0 stays plain so Decrypt can pick the
        /// decoder, and the rest is XORed from byte 1.
        /// </summary>
        public byte[] EncryptV2(string macAddress,long dorriBexId, double rssi, bool headUnit)
        {
            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var eMac = Encoding.ASCII.GetBytes(pMac);

            var dBytes = new byte[18];
            if (headUnit)
                dBytes[0] = (byte)PacketTypeEnum.LaneV2HeadUnit;
            else
                dBytes[0] = (byte)PacketTypeEnum.LaneV2;
            // RSSI is clamped to -127..127 and then truncated by the cast: -200 becomes -127, and
            // -45.7 becomes -45.
            dBytes[1] = (byte)(sbyte)Math.Min(Math.Max(rssi, -127), 127); 
            dBytes[2] = (byte)((dorriBexId >> 32) & 0xFF);
            dBytes[3] = (byte)((dorriBexId >> 24) & 0xFF);
            dBytes[4] = (byte)((dorriBexId >> 16) & 0xFF);
            dBytes[5] = (byte)((dorriBexId >> 8) & 0xFF);
            dBytes[6] = (byte)((dorriBexId >> 0) & 0xFF);

            // Bytes 7 to 14 are filler from a generator seeded with the low 32 bits of the current
            // Unix tick count; the byte cast keeps the low 8 bits of each value.
            var r = new Random((int)(SystemClock.Instance.GetCurrentInstant().ToUnixTimeTicks() & 0xFFFFFFFF));
            dBytes[7] = (byte)(r.Next());
            dBytes[8] = (byte)(r.Next());
            dBytes[9] = (byte)(r.Next());
            dBytes[10] = (byte)(r.Next());
            dBytes[11] = (byte)(r.Next());
            dBytes[12] = (byte)(r.Next());
            dBytes[13] = (byte)(r.Next());
            dBytes[14] = (byte)(r.Next());
            // Bytes 15 and 16 stay zero; no decoder reads them, but they still count toward the
            // check byte.
            dBytes[15] = 0;
            dBytes[16] = 0;

            // Computed over plaintext bytes 0 to 16, which is the span the decoders check after
            // decryption.
            dBytes[17] = CalcCheckByte(dBytes, 17);

            return Encrypt(eMac, dBytes, 1);
        }

        /// <summary>
        /// Session variant: same layout as the other overload, but bytes 7 to 14 carry the token
        /// big-endian instead of filler.
        /// </summary>
        public byte[] EncryptV2(string macAddress, long dorriBexId, double rssi, long sessionToken, bool headUnit)
        {
            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var eMac = Encoding.ASCII.GetBytes(pMac);

            var dBytes = new byte[18];
            if (headUnit)
                dBytes[0] = (byte)PacketTypeEnum.LaneV2HeadUnitSession;
            else
                dBytes[0] = (byte)PacketTypeEnum.LaneV2Session;
            dBytes[1] = (byte)(sbyte)Math.Min(Math.Max(rssi, -127), 127);

            dBytes[2] = (byte)((dorriBexId >> 32) & 0xFF);
            dBytes[3] = (byte)((dorriBexId >> 24) & 0xFF);
            dBytes[4] = (byte)((dorriBexId >> 16) & 0xFF);
            dBytes[5] = (byte)((dorriBexId >> 8) & 0xFF);
            dBytes[6] = (byte)((dorriBexId >> 0) & 0xFF);

            // Token 0x0102030405060708 puts 01 in byte 7 and 08 in byte 14.
            dBytes[7] = (byte)((sessionToken >> 56) & 0xFF);
            dBytes[8] = (byte)((sessionToken >> 48) & 0xFF);
            dBytes[9] = (byte)((sessionToken >> 40) & 0xFF);
            dBytes[10] = (byte)((sessionToken >> 32) & 0xFF);
            dBytes[11] = (byte)((sessionToken >> 24) & 0xFF);
            dBytes[12] = (byte)((sessionToken >> 16) & 0xFF);
            dBytes[13] = (byte)((sessionToken >> 8) & 0xFF);
            dBytes[14] = (byte)((sessionToken >> 0) & 0xFF);
            dBytes[15] = 0;
            dBytes[16] = 0;

            dBytes[17] = CalcCheckByte(dBytes, 17);

            return Encrypt(eMac, dBytes, 1);
        }

        /// <summary>
        /// Returns 0xFF minus the low byte of the sum of the first length bytes; a sum of 0x1234
        /// gives 0xCB, so all 18 bytes total 0xFF mod 256.
        /// </summary>
        private byte CalcCheckByte(byte[] bytes, int length)
        {
            var i = 0;
            for (int j = 0; j < length; j++)
                i += bytes[j];

            return (byte)(0xFF - (((byte)(i & 0xFF))));
        }

        /// <summary>
        /// XORs each byte from dataStart onward with the key byte at the same index and copies
        /// earlier ones unchanged; a key shorter than the data throws ArgumentException.
        /// </summary>
        private byte[] Encrypt(byte[] keyBytes, byte[] dataBytes, int dataStart)
        {
            if (keyBytes.Length < dataBytes.Length)
            {
                throw new ArgumentException("Key must be the same length as data", nameof(keyBytes));
            }

            var noncrypt = new List<byte>();

            for (int i = 0; i < dataBytes.Length; i++)
            {
                if (i >= dataStart)
                {
                    var newByte = (byte)(dataBytes[i] ^ keyBytes[i]);
                    noncrypt.Add(newByte);
                }
                else
                {
                    noncrypt.Add(dataBytes[i]);
                }
            }

            return noncrypt.ToArray();
        }

        /// <summary>
        /// Same XOR as Encrypt; applying it twice with one key restores the input.
        /// </summary>
        private byte[] Decrypt(byte[] keyBytes, byte[] dataBytes, int dataStart)
        {
            if (keyBytes.Length < dataBytes.Length)
            {
                throw new ArgumentException("Key must be the same length as data", nameof(keyBytes));
            }

            var noncrypt = new List<byte>();

            for (int i = 0; i < dataBytes.Length; i++)
            {
                if (i >= dataStart)
                {
                    var newByte = (byte)(dataBytes[i] ^ keyBytes[i]);
                    noncrypt.Add(newByte);
                }
                else
                {
                    noncrypt.Add(dataBytes[i]);
                }
            }

            return noncrypt.ToArray();
        }
    }
}
