using System.Globalization;

namespace DorriBex.Device.Shared
{
    /// <summary>
    /// The 22 bytes a dongle broadcasts as manufacturer data. Every byte is XORed with a random key
    /// that byte 13 carries; the layout is the one the phone app reads (026 BroadcasterData).
    /// </summary>
    public class DeviceDetails
    {
        public string MacAddress { get; set; }
        public string DeviceMacAddress { get; set; }
        public uint SiteCode { get; set; }
        public ushort DeviceCode { get; set; }
        public ushort CustomerId { get; set; }
        public byte DeviceType { get; set; }
        public byte Subtype { get; set; }
        public byte Modifier { get; set; }
        public byte MsgVersion { get; set; } = 5;

        public DeviceDetails()
        {
        }

        public DeviceDetails(byte[] data)
        {
            var v = new byte[22];
            for (var i = 0; i < 22; i++)
                v[i] = (byte)(data[i] ^ data[13]);

            MacAddress = Mac(v, 0, 12, 7, 17, 3, 11);
            DeviceType = v[6];
            DeviceCode = (ushort)((v[14] << 8) | v[4]);
            SiteCode = (uint)((v[5] << 24) | (v[16] << 16) | (v[10] << 8) | v[2]);
            Modifier = v[20];
            Subtype = v[8];
            // Types below 5 carry a second (gate) address; later types carry the message version
            // and customer in some of its bytes instead.
            if (DeviceType < 5)
            {
                DeviceMacAddress = Mac(v, 19, 15, 9, 1, 21, 18);
            }
            else
            {
                MsgVersion = v[1];
                DeviceMacAddress = MacAddress;
                CustomerId = (ushort)((v[19] << 8) | v[15]);
            }
        }

        public DeviceDetails Clone() => (DeviceDetails)MemberwiseClone();

        /// <summary>
        /// The 22 bytes to broadcast, under a new random key each call.
        /// </summary>
        public byte[] ManufacturerData()
        {
            var data = new byte[22];
            SetMac(data, MacAddress, 0, 12, 7, 17, 3, 11);
            SetMac(data, DeviceMacAddress, 19, 15, 9, 1, 21, 18);
            if (DeviceType > 4)
            {
                data[1] = MsgVersion;
                data[19] = (byte)(CustomerId >> 8);
                data[15] = (byte)CustomerId;
            }
            data[8] = Subtype;
            data[20] = Modifier;
            data[14] = (byte)(DeviceCode >> 8);
            data[4] = (byte)DeviceCode;
            data[5] = (byte)(SiteCode >> 24);
            data[16] = (byte)(SiteCode >> 16);
            data[10] = (byte)(SiteCode >> 8);
            data[2] = (byte)SiteCode;
            data[6] = DeviceType;

            var key = (byte)Random.Shared.Next(8, 250);
            for (var j = 0; j < 22; j++)
                data[j] ^= key;
            data[13] = key;
            return data;
        }

        private static string Mac(byte[] v, params int[] at) => string.Join(":", at.Select(i => v[i].ToString("X2")));

        private static void SetMac(byte[] data, string mac, params int[] at)
        {
            var parts = mac.Split(':');
            for (var i = 0; i < 6; i++)
                data[at[i]] = byte.Parse(parts[i], NumberStyles.HexNumber);
        }
    }
}
