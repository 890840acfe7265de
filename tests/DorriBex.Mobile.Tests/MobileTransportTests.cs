/*
 * Checks the mobile transport layer's JSON and Guid types: a request with Guid-struct ids
 * round-trips through ICustomSerialization once both StartUps have configured it, and the
 * operating-system type parses from its Guid text, its number or a name in any case, falling back
 * to Unknown.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;
using DorriBex.Common.TransportLib.Interfaces;
using Xunit;
using MobileStartUp = DorriBex.Common.Mobile.TransportLib.StartUp;

namespace DorriBex.Mobile.Tests;

public class MobileTransportTests
{
    [Fact]
    public void Request_WithGuidStructs_RoundTrips()
    {
        var services = new ServiceCollection();
        // The common transport services are registered first, then the mobile layer; Configure
        // runs on the built provider before serialization is resolved.
        DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, null);
        MobileStartUp.ConfigureServices(services, null);
        var provider = services.BuildServiceProvider();
        MobileStartUp.Configure(provider);
        var serialization = provider.GetRequiredService<ICustomSerialization>();
        var sent = new LocalisationSyncRequest { InstallId = InstallGuid.NewGuid(), UserGuid = UserGuid.NewGuid(), SyncLevel = 42 };

        var json = serialization.SerializeObject(sent);
        var read = serialization.DeserializeObject<LocalisationSyncRequest>(json);

        // UserGuid is written as a plain JSON string of its ToString text, not as a nested object.
        Assert.Contains($"\"UserGuid\":\"{sent.UserGuid}\"", json);
        Assert.Equal((sent.InstallId, sent.UserGuid, sent.SyncLevel), (read.InstallId, read.UserGuid, read.SyncLevel));
    }

    [Fact]
    public void OperatingSystemType_ParsesGuidNumberOrName_UnlistedIsUnknown()
    {
        Assert.Equal(1, OperatingSystemTypeGuid.Android.ToInt());
        Assert.Equal(OperatingSystemTypeGuid.Android, OperatingSystemTypeGuid.Parse(OperatingSystemTypeGuid.Android.ToString()));
        Assert.Equal(OperatingSystemTypeGuid.iOS, OperatingSystemTypeGuid.Parse("2"));
        Assert.Equal(OperatingSystemTypeGuid.iOS, OperatingSystemTypeGuid.Parse("IOS"));
        // A random Guid matches no listed type, so Parse returns Unknown instead of throwing.
        Assert.Equal(OperatingSystemTypeGuid.Unknown, OperatingSystemTypeGuid.Parse(Guid.NewGuid().ToString()));
    }
}
