// The door unit the tests run: 012's container joined by Program's own ConfigureServices, Configure
// and Initialise (one per process, as the injector allows), its main service given two dongles on
// fake serial ports and a fake GPIO board in place of the devices; its cloud host is tests/Shared's Cloud.
using System.Collections.Concurrent;
using DorriBex.Common.BluetoothTransportLib.Enumerations;
using DorriBex.Common.SQLiteLib.DAL.SQLite;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Device.PeripheralLib;
using DorriBex.Device.PeripheralLib.Bluetooth.BLED112;
using DorriBex.Device.Shared;
using DorriBex.Device.Zdu.Interfaces;
using DorriBex.Device.Zdu.Services;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Tests.Shared;
using Xunit;

namespace DorriBex.Device.Zdu.Tests;

public class FakePort(string mac) : ISerialPort
{
    public readonly ConcurrentQueue<byte[]> Written = new();
    public event SerialDataReceivedEvent SerialDataReceived;

    // The dongle's frame: result, length, data, 0xFF.
    public void Feed(byte result, byte[] data) => SerialDataReceived?.Invoke([result, (byte)data.Length, .. data, 0xFF], "");

    public void WriteData(byte[] data)
    {
        Written.Enqueue(data);
        if (data[0] == 0x11) // GetMacAddress, answered least significant byte first
            Feed(0x11, mac.Split(':').Reverse().Select(x => Convert.ToByte(x, 16)).ToArray());
    }

    public void StartRead() { }
    public void Close() { }
    public void Open() { }
}

public class FakeBoard : IPeripheral
{
    public readonly Dictionary<int, Action<bool>> Inputs = new();
    public readonly ConcurrentQueue<(int Output, int DurationMS)> Pulses = new();
    public byte InputStateCurrent => 0;
    public void InputBind(int input, Action<bool> handler) => Inputs[input] = handler;
    public void OutputPulse(int output, int durationMS) => Pulses.Enqueue((output, durationMS));

    public void Press(int input)
    {
        Inputs[input](true);
        Inputs[input](false);
    }
}

public sealed class Unit : IDisposable
{
    public const string DoorMac = "00:07:80:00:00:01";
    public readonly FakeBoard Board = new();
    public readonly FakePort DoorPort = new(DoorMac), BeaconPort = new("00:07:80:00:00:02");
    public readonly ServiceProvider Services;
    public readonly MainService Main;
    public readonly Cloud Cloud = new();

    public Unit()
    {
        var dir = Directory.CreateTempSubdirectory("zdu").FullName;
        string[] args = [$"--DBFileName={dir}/zdu.db", $"--LogPath={dir}/log", $"--CloudHost={Cloud.Host}", $"--LogHost={Cloud.Host}",
            "--SiteCode=100", "--DoorCode=7", "--DisableLogUpload=true"];
        SQLite3.Init();
        var services = new ServiceCollection();
        Program.ConfigureServices(args, services);
        services.AddSingleton<IPeripheral>(Board);
        services.AddSingleton<IServiceCollection>(services);
        Services = services.BuildServiceProvider();
        Program.Configure(Services);
        SQLite3.Register(new SQLiteImports());
        Assert.True(Program.Initialise(Services).GetAwaiter().GetResult());
        Main = (MainService)Get<IMainService>();
        Main.Init_Dongle([new BLED112Controller(DoorPort), new BLED112Controller(BeaconPort)]);
        Main.Init_Board();
    }

    public T Get<T>() => Services.GetRequiredService<T>();

    public IDBRepository Repo => Get<IDBRepository>();

    public DoorResponseEnum Id(long dorriBexId) => Get<IBusinessService>().DorriBexId_Received(dorriBexId, 0, "", "");

    /// <summary>
    /// The door's settings as the cloud sets them, relay 1 for 500 ms, then reloaded.
    /// </summary>
    public void Door(ZduDoorAccessTypeEnum access, ZduDoorPresenceTypeEnum presence = ZduDoorPresenceTypeEnum.PresenceDisabled)
    {
        var settings = Get<ISettingsRepository>();
        settings.DoorAccessType = access;
        settings.DoorPresenceType = presence;
        settings.OutputDoorPort = 1;
        settings.OutputDoorDurationMS = 500;
        Main.LoadConfig();
    }

    public void Dispose()
    {
        Services.Dispose();
        Cloud.Dispose();
    }
}

[CollectionDefinition("unit")]
public class UnitCollection : ICollectionFixture<Unit>;
