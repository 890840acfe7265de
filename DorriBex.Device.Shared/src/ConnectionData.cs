namespace DorriBex.Device.Shared
{
    /// <summary>
    /// A dongle's report of its client connection: the client's address in the first six bytes,
    /// least significant byte first. An all-zero address means no client is connected.
    /// </summary>
    public class ConnectionData
    {
        public string MacAddress { get; }

        public ConnectionData(byte[] data)
        {
            MacAddress = $"{data[5]:X2}:{data[4]:X2}:{data[3]:X2}:{data[2]:X2}:{data[1]:X2}:{data[0]:X2}";
        }
    }
}
