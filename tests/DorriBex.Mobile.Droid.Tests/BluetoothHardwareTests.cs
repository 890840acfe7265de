/*
 * Drives BluetoothHardware on the device against peripherals registered in Air, covering scans
 * filtered by service UUID, connecting, preparing characteristics, writing with notified feedback,
 * the full business open-door path, and an unreachable address. Each test calls Air.Clear first,
 * so devices added by one test never appear in the next. Scans and connections are started through
 * Host.Run. Callbacks arrive on other threads, so results are gathered in ConcurrentQueue or
 * TaskCompletionSource and awaited within the five-second Wait. In the open-door test the device's
 * OnWrite handler decrypts what the app wrote and answers through link notifications.
 */
using System.Collections.Concurrent;
using System.Reflection;
using Android.App;
using Android.Bluetooth;
using DorriBex.Common.BluetoothTransportLib.Providers;
using DorriBex.Device.Shared;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Business.Tests;
using DorriBex.Mobile.BluetoothLib.Abstractions;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using DorriBex.Mobile.BluetoothLib.HAL.Droid.Bluetooth;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace DorriBex.Mobile.Droid.Tests;

// 022 driven as 018's BluetoothService drives it, against devices described in the stand-in's air.
public class BluetoothHardwareTests
{
    /// <summary>
    /// Ignores every call and returns null, so the app logger registered with it produces no
    /// output.
    /// </summary>
    public class Quiet : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args) => null;
    }

    // Only the devices described here: none from dongle stand-ins running on this machine.
    static BluetoothHardwareTests()
    {
        // The static constructor runs before the first test uses the class, so the logger and the
        // Air folder exist before any hardware is built.
        Locator.Register_AppLogger(DispatchProxy.Create<IAppLogger, Quiet>());
        Air.Folder = Directory.CreateTempSubdirectory("air").FullName;
    }

    /// <summary>
    /// Returns 22 consecutive bytes starting at first, so Data(4) is 4, 5, …, 25; distinct starts
    /// let the scan test tell devices' payloads apart.
    /// </summary>
    static byte[] Data(byte first) => Enumerable.Range(first, 22).Select(i => (byte)i).ToArray();

    static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

    /// <summary>
    /// Copies the hardware's base config, sets the service filter and callback, and starts scanning
    /// through Host.Run; callers stop the scan with the same service string.
    /// </summary>
    static IScanConfig Scan(IBluetoothHardware hardware, string service, Delegate_ScanResult received)
    {
        var config = hardware.GetConfigBase();
        config.ServiceUUID = service;
        config.ScanReceived = received;
        Host.Run(() => hardware.StartScanning(config));
        return config;
    }

    [Fact]
    public async Task A_scan_reports_only_devices_advertising_the_service_with_manufacturer_data()
    {
        Air.Clear();
        Air.Add(new AirDevice("00:07:80:00:00:01") { Rssi = -55, Advertisement = AirDevice.AdvertisementOf("DEAF", Data(1)) });
        Air.Add(new AirDevice("00:07:80:00:00:02") { Advertisement = AirDevice.AdvertisementOf("0666", Data(2)) });
        // A raw advertisement not built with AdvertisementOf; the assertions below expect this
        // device never to be reported.
        Air.Add(new AirDevice("00:07:80:00:00:03") { Advertisement = [3, 0x02, 0xAF, 0xDE] });
        var hardware = new BluetoothHardware(Android.App.Application.Context);
        var seen = new ConcurrentQueue<(string id, byte[] data, double rssi)>();

        Scan(hardware, "DEAF", (id, device, data, rssi, utc) => seen.Enqueue((id, data, rssi)));
        // Gives the scan 700 ms to receive advertisements; the assertions only need one report,
        // but every report must match.
        await Task.Delay(700);
        hardware.StopScanning("DEAF");

        Assert.NotEmpty(seen);
        // Device 02 advertises another service, so only device 01 may appear, and its RSSI of -55
        // arrives as a double.
        Assert.All(seen, s => Assert.Equal(("00:07:80:00:00:01", -55.0), (s.id, s.rssi)));
        Assert.All(seen, s => Assert.Equal(Data(1), s.data));
    }

    static ICharacteristic Characteristic(IBluetoothHardware hardware, string identity, string uuid)
    {
        var characteristic = hardware.GetCharacteristicBase();
        characteristic.Service = "DEAF";
        characteristic.Characteristic = uuid;
        characteristic.Identity = identity;
        return characteristic;
    }

    [Fact]
    public async Task Opening_connects_discovers_subscribes_writes_and_gets_the_feedback_then_disconnects()
    {
        Air.Clear();
        var written = new ConcurrentQueue<(string, byte[])>();
        Air.Add(new AirDevice("00:07:80:00:00:04", "Door")
        {
            Advertisement = AirDevice.AdvertisementOf("DEAF", Data(4)),
            Services = { new AirService("DEAF", "D00F", "BEEF", "DEAD") },
            OnWrite = (link, characteristic, value) =>
            {
                // Records the characteristic and value the app wrote, then answers with a
                // notification of 2 on BEEF, which the test awaits as feedback.
                written.Enqueue((characteristic, value));
                link.Notify("BEEF", [2]);
            },
        });
        var hardware = new BluetoothHardware(Android.App.Application.Context);
        var found = new TaskCompletionSource<object>();
        // Completes with the platform device object from the first matching report; TrySetResult
        // ignores any later ones.
        Scan(hardware, "DEAF", (id, device, data, rssi, utc) => found.TrySetResult(device));
        var device = await found.Task.WaitAsync(Wait);

        var connected = new TaskCompletionSource<IConnectionManager>();
        var disconnected = new TaskCompletionSource<IConnectionManager>();
        // One callback handles both outcomes: IsConnected picks the completion source, so the same
        // delegate signals the disconnect later.
        var manager = Host.Run(() => hardware.ConnectDevice(device, cm => (cm.IsConnected ? connected : disconnected).TrySetResult(cm), "door"));
        Assert.Same(manager, await connected.Task.WaitAsync(Wait));

        var encrypted = Characteristic(hardware, "Encrypted", "D00F");
        var feedback = Characteristic(hardware, "Feedback", "BEEF");
        var token = Characteristic(hardware, "Token", "DEAD");
        var notified = new TaskCompletionSource<byte[]>();
        feedback.CallbackNotify = (cm, identity, value) => notified.TrySetResult(value);
        token.CallbackNotify = (cm, identity, value) => { };
        var ready = new TaskCompletionSource();
        // The callback fires once all three characteristics are prepared; DeviceChars is then
        // keyed by each characteristic's Identity.
        manager.PrepareService([encrypted, feedback, token], cm => ready.TrySetResult());
        await ready.Task.WaitAsync(Wait);
        Assert.Equal(["Encrypted", "Feedback", "Token"], manager.DeviceChars.Keys.Order());

        encrypted.Write([9, 8, 7], 3, true);
        Assert.Equal([2], await notified.Task.WaitAsync(Wait));
        var (uuid, value) = written.Single();
        // The device sees Air's full UUID for d00f and the three written bytes, which print as hex
        // 090807.
        Assert.Equal((Air.Uuid("d00f"), "090807"), (uuid, Convert.ToHexString(value)));

        // After termination the manager reports disconnected, empties DeviceChars and leaves the
        // characteristics not Ready.
        manager.TerminateConnection();
        await disconnected.Task.WaitAsync(Wait);
        Assert.False(manager.IsConnected);
        Assert.Empty(manager.DeviceChars);
        Assert.False(encrypted.Ready);
    }

    /// <summary>
    /// Polls every 50 ms for up to Wait and returns the first non-null value; after the deadline it
    /// returns one last read, which may be null.
    /// </summary>
    static async Task<T> Until<T>(Func<T> value)
    {
        for (var start = DateTime.UtcNow; DateTime.UtcNow - start < Wait; await Task.Delay(50))
            if (value() is { } found) return found;
        return value();
    }

    // The app's open-door path, 018 joined as the app joins it over 022, against the door unit's dongle as it
    // is on the air: the advertisement the unit gives it, and the unit's answer to the phone's write (1, then
    // its decision) before it disconnects the phone.
    [Fact]
    public async Task The_app_opens_a_door_it_scanned_with_its_users_id_encrypted_for_the_door()
    {
        const string mac = "00:07:80:00:00:01";
        Air.Clear();
        var ids = new ConcurrentQueue<long>();
        // The door identity that ManufacturerData puts in the advertisement: site 7, device 301,
        // type 7, with both MAC fields equal to the advertised address.
        var door = new DeviceDetails { MacAddress = mac, DeviceMacAddress = mac, SiteCode = 7, DeviceCode = 301, DeviceType = 7 };
        Air.Add(new AirDevice(mac)
        {
            Advertisement = AirDevice.AdvertisementOf("0666", door.ManufacturerData()),
            Services = { new AirService("0666", "D00F", "BEEF", "DEAD") },
            OnWrite = (link, characteristic, value) =>
            {
                // Decrypts with the door's MAC; read is Decrypt's result and id is the user id it
                // produced.
                var read = new DoorBluetoothEncryptionProvider().Decrypt(value, mac, NullLogger.Instance, out var id, out _);
                ids.Enqueue(id);
                link.Notify("BEEF", [1]);
                // The second notification is 2 only when Decrypt returned true and the id equals
                // Rig.UserId, otherwise 3.
                link.Notify("BEEF", [(byte)(read && id == Rig.UserId ? 2 : 3)]);
                link.Drop();
            },
        });
        var hardware = new BluetoothHardware(Android.App.Application.Context);
        try
        {
            // No Scan call is made here: the unit has to reach ActiveDevices through the rig's own
            // scanning, and the finally block stops both services' scans.
            var rig = new Rig { Hardware = hardware }.Start();
            var unit = await Until(() => rig.Business.ActiveDevices.SingleOrDefault());
            // Site 7 and device 301 come back from the advertisement as uint and ushort.
            Assert.Equal((7u, (ushort)301, mac), (unit.SiteCode, unit.DeviceId, unit.BluetoothMac));

            rig.Business.OpenDevice_Manual(unit);

            // The ?. turns a timed-out null into a failed equality instead of a
            // NullReferenceException.
            Assert.Equal(ManualOpenResultEnum.Opened, (await Until(() => rig.Results.SingleOrDefault()))?.Result);
            // Exactly one write reached the unit, and it carried the rig's user id.
            Assert.Equal([Rig.UserId], ids);
        }
        finally
        {
            // Stopped in finally, so a failed assertion does not leave scans running into later
            // tests.
            hardware.StopScanning("0666");
            hardware.StopScanning("DEAF");
        }
    }

    [Fact]
    public async Task A_door_out_of_range_is_tried_three_times_then_reported_disconnected_once()
    {
        Air.Clear();
        var hardware = new BluetoothHardware(Android.App.Application.Context);
        // Air was just cleared, so no device answers at this address and every attempt fails.
        var device = BluetoothAdapter.DefaultAdapter.GetRemoteDevice("00:07:80:00:00:09");
        var calls = new ConcurrentQueue<(bool connected, double seconds)>();
        var started = DateTime.UtcNow;

        var manager = Host.Run(() => hardware.ConnectDevice(device, cm => calls.Enqueue((cm.IsConnected, (DateTime.UtcNow - started).TotalSeconds)), "door"));
        while (calls.IsEmpty && DateTime.UtcNow - started < TimeSpan.FromSeconds(10)) await Task.Delay(50);
        await Task.Delay(1500);

        // Each attempt fails with status 133 after a second here: two retries make three.
        var (connected, seconds) = Assert.Single(calls);
        Assert.False(connected);
        // Three attempts of about a second each: the 2.9 s lower bound rules out a report after
        // fewer attempts, and 6 s allows for scheduling delay.
        Assert.InRange(seconds, 2.9, 6);
        Assert.False(manager.IsConnected);
    }
}
