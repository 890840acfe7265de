/*
 * Encodes and decodes a 22-byte advertising payload in which every byte is XORed with a one-byte
 * key kept at position 13, and each field is scattered over fixed, non-adjacent positions. The
 * byte constructor reverses what Data() builds. The layout branches on DeviceType: types below 5
 * carry a separate gate MAC, while higher types use some of those bytes for a message version and
 * a customer id.
 */
using System;
using System.Globalization;
using DorriBex.Mobile.DetectionLib.Interfaces;

namespace DorriBex.Mobile.DetectionLib.Objects
{
    public class BroadcasterData: IBroadcasterData
    {
        public string MacAddress { get; set; }
        public string GateMacAddress { get; set; }
        public uint SiteId { get; set; }
        public ushort DeviceId { get; set; }
        public ushort CustomerId { get; set; }
        public byte DeviceType { get; set; }
        public byte MsgVersion { get; set; } = 5;
        public byte Modifier { get; set; }
        public byte Subtype { get; set; }
        public string Service { get; set; }

        public BroadcasterData()
        {
            

        }
        /// <summary>
        /// Reads only the modifier by undoing the key on byte 20, so the array needs at least 21
        /// bytes.
        /// </summary>
        public static byte Get_Modifier(byte[] data)
        {
            return (byte)(data[20] ^ data[13]);

        }
        public BroadcasterData(byte[] data)
        {
            var v = new byte[22];

            // Short or null input leaves every property at its default, with MsgVersion still 5.
            if (data == null || data.Length < v.Length) return;

            var k = data[13];

            // XOR is its own inverse, so applying the key again restores the plain bytes; byte 13
            // itself decodes to zero.
            for (var i = 0; i < 22; i++)
            {
                v[i] = data[i];
                //Decrypt ---
                v[i] ^= k;

            }
            MacAddress = $"{v[0]:X2}:{v[12]:X2}:{v[7]:X2}:{v[17]:X2}:{v[3]:X2}:{v[11]:X2}";

            DeviceType = v[6];

            // High byte at 14, low byte at 4: for example 0x01 and 0x02 give 258.
            DeviceId = (ushort)(((v[14]) * 256) + v[4]);

            // Big-endian from bytes 5, 16, 10 and 2, and the four bytes fit exactly in a uint.
            SiteId = (((((v[5] )* 256u) + v[16] ) * 256u) + v[10]) * 256u + (v[2]);


            Modifier = v[20];
            Subtype = v[8];
            if (DeviceType < 5)
            {
                GateMacAddress = $"{v[19]:X2}:{v[15]:X2}:{v[9]:X2}:{v[1]:X2}:{v[21]:X2}:{v[18]:X2}";
            }
            else
            {
                MsgVersion = v[1];
                GateMacAddress = MacAddress;
                CustomerId = (ushort)(((v[19]) * 256) + v[15]);

            }
        }

        public byte[] Data()
        {
            var data = new byte[22];

            // The upper bound of Next is exclusive, so the key lies between 8 and 249.
            var rnd_key = (byte)new Random().Next(8, 250);

            // Both MAC strings must be six colon-separated hex pairs; null or malformed values
            // throw here, even for types above 4.
            var mac_array = MacAddress.Split(':');


            data[0] = byte.Parse(mac_array[0], NumberStyles.HexNumber);
            data[12] = byte.Parse(mac_array[1], NumberStyles.HexNumber);
            data[7] = byte.Parse(mac_array[2], NumberStyles.HexNumber);
            data[17] = byte.Parse(mac_array[3], NumberStyles.HexNumber);
            data[3] = byte.Parse(mac_array[4], NumberStyles.HexNumber);
            data[11] = byte.Parse(mac_array[5], NumberStyles.HexNumber);


            mac_array = GateMacAddress.Split(':');

            data[19] = byte.Parse(mac_array[0], NumberStyles.HexNumber);
            data[15] = byte.Parse(mac_array[1], NumberStyles.HexNumber);
            data[9] = byte.Parse(mac_array[2], NumberStyles.HexNumber);
            data[1] = byte.Parse(mac_array[3], NumberStyles.HexNumber);
            data[21] = byte.Parse(mac_array[4], NumberStyles.HexNumber);
            data[18] = byte.Parse(mac_array[5], NumberStyles.HexNumber);

            // Bytes 1, 19 and 15 replace gate MAC parts, while bytes 9, 21 and 18 still come from
            // GateMacAddress.
            if (DeviceType > 4)
            {
                data[1] = MsgVersion;
                data[19] = (byte)((CustomerId >> 8) & 0xFF);
                data[15] = (byte)(CustomerId & 0xFF);
            }

            data[8] = Subtype;
            data[20] = Modifier;

            data[14] = (byte)((DeviceId >> 8) & 0xFF);
            data[4] = (byte)(DeviceId & 0xFF);

            data[5] = (byte)((SiteId >> 24) & 0xFF);
            data[16] = (byte)((SiteId >> 16) & 0xFF);
            data[10] = (byte)((SiteId >> 8) & 0xFF);
            data[2] = (byte)((SiteId) & 0xFF);

            data[6] = DeviceType;

            for (var j = 0; j < 22; j++)
            {
                data[j] ^= rnd_key;
            }

            // Byte 13 was zero before the XOR loop, so the loop already left the key there.
            data[13] = rnd_key;

            return data;


        }
    }
}
