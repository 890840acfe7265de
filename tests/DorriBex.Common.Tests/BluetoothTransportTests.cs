/*
 * Round-trips the door and lane Bluetooth payloads through the services registered by
 * StartUp.ConfigureServices: each payload is encrypted for a MAC and decoded back, and the tests
 * check which values survive and what makes decoding fail.
 */
using DorriBex.Common.BluetoothTransportLib;
using DorriBex.Common.BluetoothTransportLib.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace DorriBex.Common.Tests;

public class BluetoothTransportTests
{
    private const string Mac = "a0:b1:c2:d3:e4:f5";
    /// <summary>
    /// Built once and shared by both tests; StartUp.Configure is not run on it.
    /// </summary>
    private static readonly IServiceProvider Provider = Build();

    private static IServiceProvider Build()
    {
        var services = new ServiceCollection();
        StartUp.ConfigureServices(services);
        return services.BuildServiceProvider();
    }

    [Fact]
    public void DoorPayload_DecodesWithTheSameMac()
    {
        var door = Provider.GetRequiredService<IDoorBluetoothEncryption>();
        var packet = door.EncryptV1(Mac, 123456789L, -60);
        // Decoding with the upper-case form of the MAC still succeeds, so the MAC is matched
        // without regard to case.
        Assert.True(door.Decrypt(packet, Mac.ToUpper(), NullLogger.Instance, out var id, out var rssi));
        Assert.Equal(123456789L, id);
        Assert.Equal(-60, rssi);

        // Another MAC, or a packet whose first byte is zeroed, makes Decrypt return false.
        Assert.False(door.Decrypt(packet, "00:00:00:00:00:01", NullLogger.Instance, out _, out _));
        packet[0] = 0;
        Assert.False(door.Decrypt(packet, Mac, NullLogger.Instance, out _, out _));
    }

    [Fact]
    public void LanePayloads_CarryIdSessionAndHeadUnit()
    {
        var lane = Provider.GetRequiredService<ILaneBluetoothEncryption>();

        Assert.True(lane.Decrypt(lane.EncryptV1(42L, Mac), Mac, NullLogger.Instance, out var id, out _, out _, out var head));
        Assert.Equal(42L, id);
        Assert.False(head);

        // An RSSI of -200 reads back as -127, and this EncryptV2 overload, which takes no token,
        // gives token 0.
        Assert.True(lane.Decrypt(lane.EncryptV2(Mac, 77L, -200, true), Mac, NullLogger.Instance, out id, out var rssi, out var token, out head));
        Assert.Equal((77L, -127d, 0L, true), (id, rssi, token, head));

        // A token close to long.MaxValue survives intact.
        Assert.True(lane.Decrypt(lane.EncryptV2(Mac, 88L, -50, long.MaxValue - 5, false), Mac, NullLogger.Instance, out id, out rssi, out token, out head));
        Assert.Equal((88L, -50d, long.MaxValue - 5, false), (id, rssi, token, head));
    }
}
