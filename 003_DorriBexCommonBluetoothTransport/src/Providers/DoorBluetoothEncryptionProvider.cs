/*
 * Packs a door ID and signal strength into an 18-byte packet and unpacks it again, using the
 * uppercased, colon-padded MAC address as an XOR key. EncryptV1 lays out type, RSSI, ID, filler
 * and a check byte, then XORs every byte but byte 0. Decrypt reads byte 0 to choose DecryptV1,
 * which reverses the XOR and verifies the check byte before reading fields. Both sides must key on
 * the same MAC string.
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
    public class DoorBluetoothEncryptionProvider : IDoorBluetoothEncryption
    {
        /// <summary>
        /// Outputs start at zero so a false result reports 0; any first byte other than DoorV1 is
        /// refused.
        /// </summary>
        public bool Decrypt(byte[] data, string macAddress, ILogger logger, out long dorriBexId, out double rssi)
        {
            dorriBexId = 0;
            rssi = 0;

            if (data[0] == (byte)PacketTypeEnum.DoorV1)
                return DecryptV1(data, macAddress, logger, out dorriBexId, out rssi);

            return false;
        }

        private bool DecryptV1(byte[] data, string macAddress, ILogger logger, out long dorriBexId, out double rssi)
        {
            dorriBexId = 0;
            rssi = 0;

            // A 17-character MAC such as aa:bb:cc:dd:ee:ff becomes the 18-byte key
            // :AA:BB:CC:DD:EE:FF.
            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var eMac = Encoding.ASCII.GetBytes(pMac);

            var bytes = Decrypt(eMac, data, 1); // Ignore the first byte; it's the version code.

            var checkByte = CalcCheckByte(bytes, 17); // Check Byte is the last byte.
            if (checkByte != bytes[17])
            {
                logger.LogError("Invalid Check Byte {checkByte}, {expectedCheckByte}", checkByte, bytes[17]);
                return false;
            }

            // Byte 1 is read as signed, so 0xC4 gives -60.
            rssi = ((sbyte)bytes[1]);
            bytes[1] = (byte)(sbyte)Math.Min(Math.Max(rssi, -127), 127);


            //Dorribex ID Will never be negative, or bigger than Long.MaxValue.
            dorriBexId |= ((long)bytes[2]) << 32;
            // With the byte 2 shift above, bytes 2 to 6 form the ID big-endian: bytes 01 02 03 04
            // 05 give 0x0102030405.
            dorriBexId |= ((long)bytes[3]) << 24;
            dorriBexId |= ((long)bytes[4]) << 16;
            dorriBexId |= ((long)bytes[5]) << 8;
            dorriBexId |= ((long)bytes[6]);

            return true;
        }

        public byte[] EncryptV1(string macAddress, long dorriBexId, double rssi)
        {
            var pMac = macAddress.ToUpper().PadLeft(18, ':'); // Pad the Mac Address to 18 characters using ':'
            var eMac = Encoding.ASCII.GetBytes(pMac);

            var dBytes = new byte[18];
            dBytes[0] = (byte)PacketTypeEnum.DoorV1;
            // RSSI is clamped to -127..127 and then truncated by the cast: -200 becomes -127, and
            // -45.7 becomes -45.
            dBytes[1] = (byte)(sbyte)Math.Min(Math.Max(rssi, -127), 127);
            // Only the low 40 bits of the ID fit in bytes 2 to 6.
            dBytes[2] = (byte)((dorriBexId >> 32) & 0xFF);
            dBytes[3] = (byte)((dorriBexId >> 24) & 0xFF);
            dBytes[4] = (byte)((dorriBexId >> 16) & 0xFF);
            dBytes[5] = (byte)((dorriBexId >> 8) & 0xFF);
            dBytes[6] = (byte)((dorriBexId >> 0) & 0xFF);

            // Bytes 7 to 14 are filler from a generator seeded with the low 32 bits of the current
            // Unix tick count.
            var r = new Random((int)(SystemClock.Instance.GetCurrentInstant().ToUnixTimeTicks() & 0xFFFFFFFF));
            dBytes[7] = (byte)(r.Next() & 0xFF);
            dBytes[8] = (byte)(r.Next() & 0xFF);
            dBytes[9] = (byte)(r.Next() & 0xFF);
            dBytes[10] = (byte)(r.Next() & 0xFF);
            dBytes[11] = (byte)(r.Next() & 0xFF);
            dBytes[12] = (byte)(r.Next() & 0xFF);
            dBytes[13] = (byte)(r.Next() & 0xFF);
            dBytes[14] = (byte)(r.Next() & 0xFF);
            dBytes[15] = 0;
            dBytes[16] = 0;

            // Covers plaintext bytes 0 to 16, type byte included, which is the same span DecryptV1
            // checks after decryption.
            dBytes[17] = CalcCheckByte(dBytes, 17);

            return Encrypt(eMac, dBytes, 1);
        }

        /// <summary>
        /// Returns 0xFF minus the low byte of the sum, so the 18 bytes total 0xFF mod 256; a sum of
        /// 0x1234 gives 0xCB.
        /// </summary>
        private byte CalcCheckByte(byte[] bytes, int length)
        {
            var i = 0;
            for (int j = 0; j < length; j++)
                i += bytes[j];

            return (byte)(0xFF - (( byte)(i & 0xFF)));
        }

        /// <summary>
        /// XORs each byte from dataStart onward with the key byte at the same index and copies
        /// earlier bytes unchanged; a key shorter than the data throws ArgumentException.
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
        /// Same XOR as Encrypt, so one key both encrypts and decrypts.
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
