/*
 * Drives BLED112Controller and PeripheralController through fake I/O. FakePort records every write
 * and feeds raw chunks into the controller's receive event, while FakeTransport maps each command
 * to an optional reply delivered on another thread. The tests check the requests made at
 * construction, the parsing of replies (including frames split across chunks) and the events and
 * properties that result.
 */
using DorriBex.Device.PeripheralLib;
using DorriBex.Device.PeripheralLib.Bluetooth.App;
using DorriBex.Device.PeripheralLib.Bluetooth.BLED112;
using DorriBex.Device.Shared;
using Xunit;

namespace DorriBex.Device.Peripheral.Tests;

public class PeripheralTests
{
    private class FakePort : ISerialPort
    {
        public readonly List<byte[]> Written = new();
        public event SerialDataReceivedEvent SerialDataReceived;
        /// <summary>
        /// Raises the data event synchronously, so the assertions after a Feed already see its
        /// effects.
        /// </summary>
        public void Feed(byte[] chunk) => SerialDataReceived?.Invoke(chunk, "");
        public void StartRead() { }
        public void WriteData(byte[] data) => Written.Add(data);
        public void Close() { }
        public void Open() { }
    }

    // Replies from another thread, as a transport's reader would.
    private class FakeTransport : ITransport
    {
        public MessageReceivedDelegate Handler;
        public Func<byte[], byte[]> Reply = _ => null;
        public TransportTypeEnum TransportType => TransportTypeEnum.Serial;
        public void RegisterResponse(MessageReceivedDelegate handler) => Handler = handler;
        /// <summary>
        /// The reply is delivered from Task.Run, so PeripheralController has to wait for it and
        /// cannot take it during SendData.
        /// </summary>
        public void SendData(byte[] data) { var reply = Reply(data); if (reply != null) Task.Run(() => Handler(reply)); }
    }

    private static readonly byte[] Mac = [6, 5, 4, 3, 2, 1];
    private static readonly byte[] Id = Enumerable.Range(1, 18).Select(i => (byte)i).ToArray();

    /// <summary>
    /// The frame layout as fed here is a result byte, the payload length, the payload and then
    /// 0xFF; for example, Frame(0x10, "V1.2") is seven bytes.
    /// </summary>
    private static byte[] Frame(byte result, byte[] payload) => [result, (byte)payload.Length, .. payload, 0xFF];

    /// <summary>
    /// Types below 5 get a different device MAC and customer id 0; the default type 7 keeps both
    /// MACs equal and uses customer 300.
    /// </summary>
    private static DeviceDetails Door(byte type = 7) => new()
    {
        MacAddress = "AA:BB:CC:DD:EE:01", DeviceMacAddress = type < 5 ? "11:22:33:44:55:66" : "AA:BB:CC:DD:EE:01",
        SiteCode = 0x01020304, DeviceCode = 513, DeviceType = type, Subtype = 2, CustomerId = (ushort)(type < 5 ? 0 : 300), Modifier = 9
    };

    [Fact]
    public void Bled112_SetUp_AsksVersionAndMac_AndReadsRepliesSplitAcrossChunks()
    {
        var port = new FakePort();
        var dongle = new BLED112Controller(port);
        // Construction alone asks for the version (0x10) and the MAC (0x11), before any reply
        // arrives.
        Assert.Equal(new[] { new byte[] { 0x10 }, new byte[] { 0x11 } }, port.Written);

        byte[] replies = [.. Frame(0x10, "V1.2"u8.ToArray()), .. Frame(0x11, Mac)];
        // The first frame is 7 bytes, so the split at 9 leaves the second frame's result and
        // length bytes in this chunk and its MAC and trailer in the next; the controller must hold
        // the partial frame between chunks.
        port.Feed(replies[..9]);
        port.Feed(replies[9..]);
        Assert.Equal("V1.2", dongle.Version);
        // The MAC bytes arrive as 6 down to 1 and are shown reversed.
        Assert.Equal("01:02:03:04:05:06", dongle.MacAddress);
    }

    [Fact]
    public void Bled112_PhoneConnectsAndSendsId_RaisesEvents_AndAnswers()
    {
        var port = new FakePort();
        var dongle = new BLED112Controller(port);
        string client = null;
        byte[] id = null;
        dongle.ClientConnected += (_, c) => client = c.MacAddress;
        dongle.ClientDorriBexId += (_, d) => id = d;

        port.Feed([.. Frame(0x12, Mac), .. Frame(0x14, Id)]);
        Assert.Equal("01:02:03:04:05:06", client);
        Assert.Equal(Id, id);

        dongle.SendResponse((byte)1);
        Assert.Equal(new byte[] { 0x17, 1, 1 }, port.Written.Last());
    }

    [Fact]
    public void Bled112_ScanDetails_RaisesBroadcasterFoundOnce_ThenDiscovered()
    {
        var port = new FakePort();
        var dongle = new BLED112Controller(port);
        DeviceDetails found = null;
        sbyte rssi = 0;
        dongle.BroadcasterFound += (_, mac, d) => found = d;
        dongle.DeviceDiscovered += (_, mac, r) => rssi = r;

        // 0xC4 is the signed RSSI byte: 196 - 256 = -60, which the repeated frame reports.
        byte[] payload = [.. Mac, 0xC4, .. new byte[9], .. Door().ManufacturerData()];
        port.Feed(Frame(0x1A, payload));
        Assert.Equivalent(Door(), found);
        // The same frame sent again is reported through DeviceDiscovered with its RSSI.
        port.Feed(Frame(0x1A, payload));
        Assert.Equal(-60, rssi);
    }

    [Fact]
    public void Bled112_OwnBroadcast_SetsDeviceDetails()
    {
        var port = new FakePort();
        var dongle = new BLED112Controller(port);
        var raised = false;
        dongle.BroadcastingDetails += _ => raised = true;

        port.Feed(Frame(0x19, [0, 0, 0, 0, 0, 0x17, 0xFF, .. Door().ManufacturerData()]));
        Assert.True(raised);
        Assert.Equivalent(Door(), dongle.DeviceDetails);
    }

    [Fact]
    public void PeripheralController_GetsDetailsByRequest_AndPassesOtherMessagesOn()
    {
        // Details reply: response opcode, request opcode, result, length, MAC, version, details.
        var transport = new FakeTransport { Reply = cmd => cmd[0] == 0x81 ? [0x80, 0x81, 1, 30, 1, 2, 3, 4, 5, 6, 2, 7, .. Door().ManufacturerData()] : null };
        var dongle = new PeripheralController(transport);
        // The version comes from reply bytes 2 and 7, and the MAC from bytes 1 to 6 in their given
        // order, unlike the reversed BLED112 MAC.
        Assert.Equal("VER:02.07", dongle.Version);
        Assert.Equal("01:02:03:04:05:06", dongle.MacAddress);
        Assert.Equivalent(Door(), dongle.DeviceDetails);

        byte[] id = null;
        dongle.ClientDorriBexId += (_, d) => id = d;
        // Delivered straight to the registered handler rather than as a reply to SendData.
        transport.Handler([0x84, 0, 0, 0, 2, .. Id]); // RXDATA, secure id characteristic
        Assert.Equal(Id, id);
    }

    [Fact]
    public void PeripheralController_NoReply_TimesOutToPlaceholders()
    {
        // With no reply, the constructor gives up after its wait and leaves placeholder values.
        var dongle = new PeripheralController(new FakeTransport());
        Assert.Equal("VER:00.00", dongle.Version);
        Assert.Null(dongle.DeviceDetails);
    }
}
