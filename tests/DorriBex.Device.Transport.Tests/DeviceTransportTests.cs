/*
 * Round-trips bus objects and messages from the device transport, ZIU and Zdu libraries through
 * the ICustomSerialization registered by TransportLib. Each value is serialized, its JSON must
 * contain the type's id, and reading it back as a base type must yield the concrete type with its
 * fields intact, including NodaTime values.
 */
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Common.IotLib.Constants;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Constants;
using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZIULib.BusObjects;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.ZIULib.Messages;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Common.ZduLib.BusObjects;
using DorriBex.Common.ZduLib.Messages.DataV1;
using Xunit;
using RebootBusObject = DorriBex.Common.Device.TransportLib.BusObjects.RebootBusObject;
using ProvisioningResponseMessage = DorriBex.Common.Device.TransportLib.Messages.ProvisioningResponseMessage;
using ZduSetting = DorriBex.Common.ZduLib.Messages.SettingSyncDetail;

namespace DorriBex.Device.Transport.Tests;

public class DeviceTransportTests
{
    /// <summary>
    /// Shared by all tests and set once by the static constructor.
    /// </summary>
    static readonly ICustomSerialization Ser;

    // Wired as the device programs (002, 012) do: TransportLib services, then each library's Configure.
    static DeviceTransportTests()
    {
        var services = new ServiceCollection();
        // The Configure calls take the built provider, so they follow BuildServiceProvider; Ser is
        // resolved only after all three have run.
        DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, null);
        DorriBex.Common.Device.TransportLib.StartUp.ConfigureServices(services, null);
        var provider = services.BuildServiceProvider();
        DorriBex.Common.ZIULib.StartUp.Configure(provider);
        DorriBex.Common.ZduLib.StartUp.Configure(provider);
        DorriBex.Common.Device.TransportLib.StartUp.Configure(provider);
        Ser = provider.GetRequiredService<ICustomSerialization>();
    }

    /// <summary>
    /// T is the expected concrete type and TBase the type asked for on reading; Assert.IsType fails
    /// unless the id in the JSON led to exactly T.
    /// </summary>
    static T RoundTrip<T, TBase>(object value, string id)
    {
        var json = Ser.SerializeObject(value);
        Assert.Contains($"\"{id}\"", json);
        return Assert.IsType<T>(Ser.DeserializeObject<TBase>(json));
    }

    [Fact]
    public void DeviceTransport_BusObjectAndMessage_ReadBackByTheirIds()
    {
        RoundTrip<RebootBusObject, IotBusObjectBase>(new RebootBusObject(), "DEV.RebootBO");
        var read = RoundTrip<ProvisioningResponseMessage, DeviceMessageBase>(
            new ProvisioningResponseMessage { PublicKey = "pk", Result = DeviceResponseResultEnum.PermissionDenied }, "DEV.ProvisioningResponse");
        Assert.Equal(("pk", DeviceResponseResultEnum.PermissionDenied), (read.PublicKey, read.Result));
    }

    [Fact]
    public void Ziu_EventsBusObject_ReadsBackByItsId_WithNodaTimeValues()
    {
        var at = Instant.FromUtc(2024, 2, 29, 23, 59, 58);
        var sent = new ZiuEventsBusObject { Items = { new ZiuEventBusObject { Instant = at, EventType = ZiuEventEnum.Offline, Data = "d", DorriBexId = 7 } } };

        var item = Assert.Single(RoundTrip<ZiuEventsBusObject, IotBusObjectBase>(sent, "ZIU.EventsBO").Items);

        // DorriBexId is nullable, hence the (long?) cast in the expected tuple.
        Assert.Equal((at, ZiuEventEnum.Offline, "d", (long?)7), (item.Instant, item.EventType, item.Data, item.DorriBexId));
        var day = new LocalDate(2024, 3, 1);
        Assert.Equal(day, RoundTrip<IntercomStatisticDetailMessage, DeviceMessageBase>(new IntercomStatisticDetailMessage { Date = day }, "ZIU.ICSMsg").Date);
    }

    [Fact]
    public void Ziu_DataPush_HasDataWhenAnyListHasAnItem()
    {
        // A new message reports no data, and a single item in either of two different lists is
        // enough.
        Assert.False(new DataPushV1RequestMessage().HasData());
        Assert.True(new DataPushV1RequestMessage { EventTypes = { new EventTypeDetailMessage() } }.HasData());
        Assert.True(new DataPushV1RequestMessage { Payments = { new PaymentDetailMessage() } }.HasData());
    }

    [Fact]
    public void Zdu_DoorBusObjectAndSyncMessage_ReadBackByTheirIds()
    {
        var open = RoundTrip<TestOpenBusObject, IotBusObjectBase>(new TestOpenBusObject { DorriBexId = 42, MockOpen = true }, "Zdu.TestOpenBO");
        Assert.Equal((42L, true), (open.DorriBexId, open.MockOpen));

        // The setting's value is given as a bool and read back as the string "True".
        var sent = new SlowSyncV1ResponseMessage { Instant = Instant.FromUnixTimeSeconds(1_700_000_000), Settings = { new ZduSetting(DorriBex.Common.ZduLib.Enumerations.ZduSettingEnum.BeaconPower, true, 3) } };
        // This message is read back through MessageBase under the id "SlowSyncRes1", which has no
        // library prefix like the others.
        var read = RoundTrip<SlowSyncV1ResponseMessage, MessageBase>(sent, "SlowSyncRes1");
        Assert.Equal(sent.Instant, read.Instant);
        Assert.Equal("True", Assert.Single(read.Settings).Value);
    }
}
