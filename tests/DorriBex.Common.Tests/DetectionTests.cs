/*
 * Exercises the broadcaster advertising format and ProximityDetector: Scan encodes BroadcasterData
 * into a ScanDataObject, and the tests either decode it back or feed it to the detector to see
 * when a device counts as active.
 */
using DorriBex.Mobile.DetectionLib.Objects;
using DorriBex.Mobile.DetectionLib.Proximity;
using Xunit;

namespace DorriBex.Common.Tests;

public class DetectionTests
{
    /// <summary>
    /// The device type is also part of BluetoothDeviceId, so scans of different types count as
    /// different devices.
    /// </summary>
    private static ScanDataObject Scan(byte deviceType, double rssi)
    {
        var data = new BroadcasterData
        {
            MacAddress = "11:22:33:44:55:66", GateMacAddress = "11:22:33:44:55:66",
            DeviceType = deviceType, SiteId = 0x01020304, DeviceId = 0x0506, CustomerId = 7,
        }.Data();
        return new ScanDataObject { BluetoothDeviceId = "dev-" + deviceType, AdvertisingData = data, Rssi = rssi, UTC = DateTime.UtcNow };
    }

    [Fact]
    public void Broadcast_DecodesWhatItEncodes()
    {
        var decoded = new BroadcasterData(Scan(6, -50).AdvertisingData);
        Assert.Equal(("11:22:33:44:55:66", 0x01020304u, (ushort)0x0506, (ushort)7, (byte)6),
            (decoded.MacAddress, decoded.SiteId, decoded.DeviceId, decoded.CustomerId, decoded.DeviceType));
    }

    [Fact]
    public void Device_IsNearOnlyAfterFiveStrongScans()
    {
        var detector = new ProximityDetector();
        for (var i = 0; i < 4; i++)
            detector.Scan_Process(Scan(6, -60), null);
        Assert.Empty(detector.ActiveDevices);

        // A -95 scan neither counts nor resets the four strong ones, since one more -60 scan then
        // makes the device active.
        detector.Scan_Process(Scan(6, -95), null);
        Assert.Empty(detector.ActiveDevices);

        detector.Scan_Process(Scan(6, -60), null);
        Assert.Single(detector.ActiveDevices);

        // Five strong scans of type 4 add no device, so that type is not tracked.
        for (var i = 0; i < 5; i++)
            detector.Scan_Process(Scan(4, -40), null);
        Assert.Single(detector.ActiveDevices);

        detector.Derez();
        Assert.Empty(detector.ActiveDevices);
    }
}
