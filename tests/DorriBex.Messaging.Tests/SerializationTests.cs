/*
 * Checks the transport library's custom serializer and its binder. The binder maps types to the
 * ids in their JsonObject attributes, so an object read back as its base type returns as its
 * concrete type. A static constructor builds one provider and registers this assembly's
 * MessageBase and IotBusObjectBase types before any test runs. The duplicate pair is only
 * registered by the last test, which expects that to fail.
 */
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TransportLib;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Messages;
using DorriBex.Common.TransportLib.Serialization;
using Xunit;

namespace DorriBex.Messaging.Tests;

/// <summary>
/// TEST.PingReq is the id written into the JSON and resolved back to this class. The NodaTime
/// properties exercise the instant and date formats.
/// </summary>
[JsonObject("TEST.PingReq")]
public class PingRequestMessage : RequestMessageBase
{
    public Instant Sent { get; set; }
    public LocalDate Day { get; set; }
}

[JsonObject("TEST.PingBO")]
public class PingBusObject : IotBusObjectBase
{
    public LocalDateTime At { get; set; }
}

/// <summary>
/// Both subclasses claim TEST.Dup, so registering DuplicateBase's derived types must throw.
/// </summary>
public abstract class DuplicateBase { }
[JsonObject("TEST.Dup")] public class DuplicateA : DuplicateBase { }
[JsonObject("TEST.Dup")] public class DuplicateB : DuplicateBase { }

public class SerializationTests
{
    static readonly ServiceProvider Provider;

    static SerializationTests()
    {
        var services = new ServiceCollection();
        StartUp.ConfigureServices(services, null);
        Provider = services.BuildServiceProvider();
        var binder = Provider.GetRequiredService<ICustomSerializationBinder>();
        binder.RegisterDerivedTypes<MessageBase>(typeof(SerializationTests).Assembly);
        binder.RegisterDerivedTypes<IotBusObjectBase>(typeof(SerializationTests).Assembly);
    }

    [Fact]
    public void Message_RoundTripsThroughItsId_AsItsBaseType()
    {
        var serialization = Provider.GetRequiredService<ICustomSerialization>();
        var sent = new PingRequestMessage { Sent = Instant.FromUtc(2024, 2, 29, 13, 45, 10), Day = new LocalDate(2024, 3, 1) };

        var json = serialization.SerializeObject(sent);
        // Reading as MessageBase still yields PingRequestMessage, which depends on the id written
        // in the JSON.
        var read = Assert.IsType<PingRequestMessage>(serialization.DeserializeObject<MessageBase>(json));

        Assert.Contains("\"TEST.PingReq\"", json);
        // The instant is written as ISO text in UTC with a Z suffix.
        Assert.Contains("\"2024-02-29T13:45:10Z\"", json);
        Assert.Equal((sent.Sent, sent.Day), (read.Sent, read.Day));
    }

    [Fact]
    public void BusObject_ReadsBackThroughBinderId()
    {
        var serialization = Provider.GetRequiredService<ICustomSerialization>();
        var binder = Provider.GetRequiredService<ICustomSerializationBinder>();
        var at = new LocalDateTime(2024, 5, 6, 7, 8, 9);

        var json = serialization.SerializeObject(new PingBusObject { At = at });
        // Goes from the type to its id and back, then reads the JSON as the resolved type.
        var type = binder.BindToType(null, binder.NameOfType(typeof(PingBusObject)));

        Assert.Equal(at, Assert.IsType<PingBusObject>(serialization.DeserializeObject(json, type)).At);
    }

    [Fact]
    public void Binder_KnowsRegisteredIdsOnly_AndRefusesAnIdForTwoTypes()
    {
        var binder = Provider.GetRequiredService<ICustomSerializationBinder>();

        // The provider hands out the binder's static Instance, so registrations made through
        // either are the same.
        Assert.Same(CustomSerializationBinder.Instance, binder);
        Assert.Equal("TEST.PingBO", binder.NameOfType(typeof(PingBusObject)));
        Assert.Equal(typeof(PingRequestMessage), binder.BindToType(null, "TEST.PingReq"));
        // An unregistered id gives null rather than throwing, and so does a type without a
        // registered id.
        Assert.Null(binder.BindToType(null, "TEST.Unknown"));
        Assert.Null(binder.NameOfType(typeof(SerializationTests)));
        Assert.Throws<InvalidOperationException>(() => binder.RegisterDerivedTypes<DuplicateBase>(typeof(DuplicateA).Assembly));
    }
}
