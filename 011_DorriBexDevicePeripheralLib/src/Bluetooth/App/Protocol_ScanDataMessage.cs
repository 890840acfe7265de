using System;

namespace DorriBex.Device.PeripheralLib.Bluetooth.App
{
    /// <summary>
    /// The layout is 6 address bytes sent least significant first, 31 data bytes from offset 6,
    /// type at offset 37, RSSI at offset 38 and channel at offset 39.
    /// </summary>
    internal class Protocol_ScanDataMessage
    {
        public string MacAddress { get; private set; }
        public byte Type { get; private set; }
        public byte[] Data { get; private set; }
        public sbyte Rssi { get; private set; }
        public byte Channel { get; private set; }

        public Protocol_ScanDataMessage(byte[] data)
        {
            MacAddress = $"{data[5]:X2}:{data[4]:X2}:{data[3]:X2}:{data[2]:X2}:{data[1]:X2}:{data[0]:X2}";
            Data = new byte[31];
            Array.ConstrainedCopy(data, 6, Data, 0, 31);
            Type = data[6 + 31];
            Rssi = (sbyte)data[6 + 32];
            Channel = data[6 + 33];

        }
    }
}
