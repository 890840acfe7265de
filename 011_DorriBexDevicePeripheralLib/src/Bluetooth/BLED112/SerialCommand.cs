/*
 * Byte codes for the BLED112 link. SerialCommand values lead each outgoing command, and
 * SerialResults values lead each incoming frame and pick the branch in ProcessResult.
 */
namespace DorriBex.Device.PeripheralLib.Bluetooth.BLED112
{
    internal enum SerialCommand : byte
    {
        //Output
        GetVersion = 0x10,
        GetMacAddress = 0x11,
        BroadcastDorriBex = 0x12,
        UpdateBroadcast = 0x13,
        BroadcastBeacon = 0x14,
        ScanningControl = 0x15,
        BroadcastSpeed = 0x16,
        RespondCode = 0x17,
        Disconnect = 0x18,

        ScanBroadcast = 0x19,
        ScanDetails = 0x1A,

        WriteAttribute = 0x1B,
        GetConnection = 0x1C,
        Connect = 0x1D,
        ResponseToken = 0x1E,

        SetPower = 0x2B,
        SetBroadcast = 0x2c,

        DFU_Update = 0x30,
        Reboot = 0x31
    }

    /// <summary>
    /// Version and MacAddress results reuse the codes of the commands that request them. Reboot and
    /// DFU have no branch in ProcessResult.
    /// </summary>
    internal enum SerialResults : byte
    {
        Version = 0x10,
        MacAddress = 0x11,
        ConnectionData = 0x12,
        DorriBexCode = 0x13,
        DorriBexId = 0x14,
        ScanData = 0x15,
        Disconnected = 0x16,

        Reboot = 0x17,
        DFU = 0x18,

        Broadcasting = 0x19,
        ScanDetails = 0x1A,
        ScanEDDD = 0x1B
    }
}
