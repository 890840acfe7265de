/*
 * Builds the business library as the app does, on a scripted Bluetooth radio and DispatchProxy
 * stubs for the platform services. Tests can then feed scan adverts, watch connects and answer
 * over characteristics. Rig.Start copies the library's registrations, adds the radio and one Stub
 * per platform interface, configures, subscribes to results and initialises. Radio hands every
 * connect a Link; Link marks the prepared characteristics ready and lets the test answer on
 * Feedback. All of one Rig's stubs log into its Calls list and read that Rig's bag for their
 * interface on every call, so values set through Bag take effect before or after Start.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using DorriBex.Common.BluetoothTransportLib.Providers;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.TopicLib.Extensions;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib;
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.DetectionLib.Enumerations;
using DorriBex.Mobile.DetectionLib.Interfaces;
using DorriBex.Mobile.DetectionLib.Objects;
using Xunit;
using IAppLogger = DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces.IAppLogger;

namespace DorriBex.Mobile.Business.Tests;

// The radio: scans are fed in by the test, a connect hands back a Link the unit answers on.
class Radio : IBluetoothHardware
{
    /// <summary>
    /// Keyed by service UUID. A second StartScanning for the same UUID replaces the earlier config.
    /// </summary>
    public readonly Dictionary<string, IScanConfig> Scans = new();
    /// <summary>
    /// The most recent connect, or null if none happened.
    /// </summary>
    public Link Link;
    public bool Refuse;
    public void StartScanning(IScanConfig config) => Scans[config.ServiceUUID] = config;
    public void StopScanning(string serviceUUID) => Scans.Remove(serviceUUID);
    public void RestartScanning() { }
    /// <summary>
    /// Every call returns a stub with its own empty bag and call log.
    /// </summary>
    public IScanConfig GetConfigBase() => Stub.For<IScanConfig>(new(), new());
    public ICharacteristic GetCharacteristicBase() => new Char();
    public List<string> ConnectedDevices_Get() => new();
    public IConnectionManager ConnectDevice(object device, Delegate_ConnectionManager callback, object connectionRef = null)
    {
        // The device object is the scan id, cast to string. The callback runs even when Refuse
        // leaves the link not connected.
        Link = new Link { Device = device, DeviceId = (string)device, ConnectionRef = connectionRef, IsConnected = !Refuse };
        callback(Link);
        return Link;
    }
    /// <summary>
    /// The scan for the service must already exist, or the lookup throws. The id is passed both as
    /// the device id and as the device object.
    /// </summary>
    public void Advertise(string service, string id, byte[] data, double rssi = -60) => Scans[service].ScanReceived(id, id, data, rssi, DateTime.UtcNow);
}

class Char : ICharacteristic
{
    public string Identity { get; set; }
    public string Service { get; set; }
    public string Characteristic { get; set; }
    public bool Ready { get; set; }
    public byte[] Value { get; set; }
    public Delegate_ReadResult CallbackRead { get; set; }
    public Delegate_ReadResult CallbackWrite { get; set; }
    public Delegate_ReadResult CallbackNotify { get; set; }
    public void Read() { }
    /// <summary>
    /// Only the last write is kept, and Link.Encrypted reads it.
    /// </summary>
    public void Write(byte[] data, int maxLength, bool withCallback) => Value = data;
}

class Link : IConnectionManager
{
    public object Device { get; set; }
    public string DeviceId { get; set; }
    public Dictionary<string, ICharacteristic> DeviceChars { get; set; }
    public bool IsConnected { get; set; }
    public bool IsConnecting => false;
    public bool IsDisconnecting => false;
    public object ConnectionRef { get; set; }
    public List<ICharacteristic> Chars;
    public bool Terminated;
    /// <summary>
    /// Keeps the library's characteristics, marks each one ready, then reports back through the
    /// callback.
    /// </summary>
    public void PrepareService(List<ICharacteristic> chars, Delegate_ConnectionManager callback)
    {
        Chars = chars;
        chars.ForEach(c => c.Ready = true);
        callback(this);
    }
    public void TerminateConnection() => Terminated = true;
    public void Derez() { }
    /// <summary>
    /// Fails unless exactly one prepared characteristic is named "Encrypted".
    /// </summary>
    public ICharacteristic Encrypted => Chars.Single(c => c.Identity == "Encrypted");
    /// <summary>
    /// Calls the Feedback characteristic's notify callback with a one-byte payload, the unit's
    /// answer.
    /// </summary>
    public void Answer(byte code) => Chars.Single(c => c.Identity == "Feedback").CallbackNotify(this, "Feedback", new[] { code });
}

// Stands in for the app's own services: getters read the bag (a string getter missing from it
// answers its own name), setters fill it, RunOn* runs the work inline, calls are logged.
public class Stub : DispatchProxy
{
    Dictionary<string, object> _bag;
    List<string> _calls;

    public static T For<T>(Dictionary<string, object> bag, List<string> calls) => (T)For(typeof(T), bag, calls);

    /// <summary>
    /// Create returns a proxy that implements the interface and sends every call to Invoke.
    /// </summary>
    public static object For(Type type, Dictionary<string, object> bag, List<string> calls)
    {
        var stub = Create(type, typeof(Stub));
        ((Stub)stub)._bag = bag;
        ((Stub)stub)._calls = calls;
        return stub;
    }

    protected override object Invoke(MethodInfo method, object[] args)
    {
        // A setter stores its argument under the property name without "set_" and returns it.
        if (method.Name.StartsWith("set_"))
            return _bag[method.Name[4..]] = args[0];
        // Only the "get_" prefix is stripped: get_UserLoggedIn becomes UserLoggedIn, while a
        // method such as State_Get keeps its name.
        var name = method.Name.Replace("get_", "");
        // Ordinary methods are logged by name and comma-joined arguments; property accessors and
        // ILogger calls are not. The lock guards the shared list.
        if (!method.IsSpecialName && method.DeclaringType != typeof(ILogger))
            lock (_calls) _calls.Add($"{name}({string.Join(",", args)})");
        // The last argument is run at once as the work. When a method that returns a value gets
        // null, it is given a completed task so an awaited call still finishes.
        if (name.StartsWith("RunOn"))
        {
            var result = ((Delegate)args[^1]).DynamicInvoke();
            return method.ReturnType == typeof(void) ? null : result ?? Task.CompletedTask;
        }
        if (_bag.TryGetValue(name, out var value))
            return value;
        // An unset string property answers with its own name, which is how logged calls show keys
        // such as Error_Title.
        if (method.IsSpecialName && method.ReturnType == typeof(string))
            return name;
        // Any other unset member gets its type's default: zero-valued for value types, null
        // otherwise.
        return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
    }
}

// 018 joined as the app joins it: RegisterAuto over its assembly, StartUp.Configure, then the
// injector's Initialise, which starts BusinessService (and with it the scan).
class Rig
{
    /// <summary>
    /// The static constructor collects the library's registrations once, and each Start copies
    /// them.
    /// </summary>
    static readonly ServiceCollection Registered = new();
    static Rig() => new DependencyInjector().RegisterAuto(Registered, typeof(StartUp).Assembly);

    public const long UserId = 123456789;
    /// <summary>
    /// Used both in the adverts and in Decrypt, so the encrypted packets decrypt with the same
    /// address.
    /// </summary>
    public const string Mac = "11:22:33:44:55:66";
    public readonly Radio Radio = new();
    public IBluetoothHardware Hardware; // the radio unless set
    public readonly List<string> Calls = new();
    public readonly List<ManualOpenResultTopic> Results = new();
    /// <summary>
    /// The defaults are a logged-in user, permission granted, location services on and the test
    /// user's id. Tests override single entries.
    /// </summary>
    readonly Dictionary<Type, Dictionary<string, object>> _bags = new()
    {
        [typeof(IAppState)] = new() { ["UserLoggedIn"] = true },
        [typeof(IPermissionProvider)] = new() { ["IsGranted"] = true },
        [typeof(ILocationServicesController)] = new() { ["State_Get"] = LocationServicesStateEnum.TurnedOn },
        [typeof(IBusinessSettingsProvider)] = new() { ["User_DorriBexId"] = UserId },
    };
    public IBusinessService Business;

    /// <summary>
    /// A bag is created on first use, so a value can be set for any interface before Start.
    /// </summary>
    public Dictionary<string, object> Bag(Type type) => _bags.TryGetValue(type, out var bag) ? bag : _bags[type] = new();

    public Rig Start()
    {
        IServiceCollection services = new ServiceCollection();
        services.AddLogging().AddDefaultSubscriberErrorHandler().AddTopicProvider();
        foreach (var descriptor in Registered)
            services.Add(descriptor);
        // The collection registers itself, and the radio is used unless Hardware was set.
        services.AddSingleton<IServiceCollection>(services).AddSingleton<IBluetoothHardware>(Hardware ?? Radio);
        // Each platform interface gets a stub over its own bag, and every stub logs into the same
        // Calls.
        foreach (var type in new[] { typeof(IAppState), typeof(IThreadManager), typeof(IGeneralLogger), typeof(ISyncLogger), typeof(IBluetoothLogger),
                     typeof(IDetectionLogger), typeof(IAppLogger), typeof(IBusinessSettingsProvider), typeof(IPlatformDetails), typeof(IPermissionProvider),
                     typeof(IBluetoothController), typeof(ILocationServicesController), typeof(IPlatformService), typeof(IBusinessLocalisationProvider),
                     typeof(IBusinessConfigDataProvider) })
            services.AddSingleton(type, Stub.For(type, Bag(type), Calls));
        var provider = services.BuildServiceProvider();
        StartUp.Configure(provider);
        // The subscription comes before Initialise, so results published while starting are also
        // caught.
        provider.GetRequiredService<ITopicSubscriber>().Subscribe<ManualOpenResultTopic>(Results.Add);
        // Initialise is waited on synchronously, and once it returns the scan may be running.
        new DependencyInjector().Initialise(provider).GetAwaiter().GetResult();
        Business = provider.GetRequiredService<IBusinessService>();
        return this;
    }

    public static bool IsDoor(DetectedDeviceTypeEnum type) => type is DetectedDeviceTypeEnum.ManualDoor or DetectedDeviceTypeEnum.AutoDoor;
    public static string ServiceOf(DetectedDeviceTypeEnum type) => IsDoor(type) ? "0666" : "DEAF";

    /// <summary>
    /// The advert carries site 42 and device 7, and its Mac matches the one used for decryption.
    /// </summary>
    public static byte[] Advert(DetectedDeviceTypeEnum type) =>
        new BroadcasterData { MacAddress = Mac, GateMacAddress = Mac, DeviceType = (byte)type, SiteId = 42, DeviceId = 7, CustomerId = 3 }.Data();

    // Five adverts in range make the unit active for 026's proximity detector.
    public IBluetoothObject Detect(DetectedDeviceTypeEnum type)
    {
        // Five adverts at the default signal of -60 make the unit active.
        for (var i = 0; i < 5; i++)
            Radio.Advertise(ServiceOf(type), "unit", Advert(type));
        // Single fails unless exactly one unit is active.
        return Business.ActiveDevices.Single();
    }

    public Link Open(DetectedDeviceTypeEnum type)
    {
        Business.OpenDevice_Manual(Detect(type));
        // Stays null if the open never connected.
        return Radio.Link;
    }

    public static long Decrypt(DetectedDeviceTypeEnum type, byte[] packet)
    {
        long id;
        // Doors and lanes use different decryption providers. The assertion fails if the packet
        // does not decrypt with the advert's Mac.
        Assert.True(IsDoor(type)
            ? new DoorBluetoothEncryptionProvider().Decrypt(packet, Mac, NullLogger.Instance, out id, out _)
            : new LaneBluetoothEncryptionProvider().Decrypt(packet, Mac, NullLogger.Instance, out id, out _, out _, out _));
        return id;
    }
}
