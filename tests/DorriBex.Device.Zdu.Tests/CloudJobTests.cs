// The cloud jobs with the unit provisioned for tests/Shared's Cloud (its REST API) and Hub (its IoT hub),
// both on 127.0.0.1.
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.ZduLib.BusObjects;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Common.ZduLib.Messages.DataV3;
using DorriBex.Device.Zdu.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Tests.Shared;
using Xunit;

namespace DorriBex.Device.Zdu.Tests;

/// <summary>The unit provisioned for Unit.Cloud and a hub, connected; unprovisioned again afterwards.</summary>
public sealed class Connected : IDisposable
{
    /// <summary>
    /// The unit under test, shared by every test in the class through the fixture.
    /// </summary>
    public readonly Unit Unit;
    readonly Hub _hub = new();

    public Connected(Unit unit)
    {
        Unit = unit;
        // Provisioning gives the unit the hub's connection string for the device "zdu".
        unit.Cloud.Provision(unit.Services, _hub.ConnectionString("zdu"));

        // IotProvider checks its connection every 10 s; connecting runs the three syncs (answered 404).
        Assert.True(_hub.Subscribed.Task.Wait(TimeSpan.FromSeconds(25)));
        // The three sync requests must arrive before any test changes Cloud.Answer; they are
        // counted by "/Sync/" in the request path.
        Assert.True(SpinWait.SpinUntil(() => unit.Cloud.Received.Count(x => x.Path.Contains("/Sync/")) >= 3, 5000));
        // A further half second passes before the tests start.
        Thread.Sleep(500);
    }

    public void Send(string objectType) => _hub.Send("zdu", objectType, "{}").GetAwaiter().GetResult();

    /// <summary>
    /// Only hub messages of type Zdu.EventsBO are read, and every item in each batch is flattened
    /// into one sequence.
    /// </summary>
    public IEnumerable<EventBusObject> Events() => _hub.Received.Where(x => x.Contains("\"Zdu.EventsBO\""))
        .SelectMany(x => new CustomSerialization().DeserializeObject<EventsBusObject>(x).Items);

    public void Dispose()
    {
        using (var scope = Unit.Services.CreateScope())
        {
            // Clearing the keys and the IoT connection string leaves the unit unprovisioned for
            // whatever uses it next.
            var config = scope.ServiceProvider.GetRequiredService<IProvisioningConfig>();
            (config.HostPrivateKey, config.ServerPublicKey, config.IotConnection) = (null, null, "");
        }
        // The IoT provider is stopped before the hub is disposed.
        Unit.Get<IIotProvider>().Stop();
        _hub.Dispose();
    }
}

/// <summary>
/// Tests in the "unit" collection do not run in parallel, so they never share the unit at the same
/// time.
/// </summary>
[Collection("unit")]
public class CloudJobTests(Connected cloud) : IClassFixture<Connected>
{
    /// <summary>
    /// Every test reaches the unit through the fixture.
    /// </summary>
    private Unit unit => cloud.Unit;

    [Fact]
    public void DataChanged_SlowMediumFastSyncs_FillTheListsAndSettings()
    {
        var now = SystemClock.Instance.GetCurrentInstant();
        // One above the stored setting level, so the synced setting counts as newer and replaces
        // the stored one.
        var settingLevel = unit.Get<IDBSyncRepository>().SyncLevel_GetLongFor("Setting") + 1;
        unit.Cloud.Answer = path => path switch
        {
            "/api/V3/Door/Sync/Slow" => new SlowSyncV3ResponseMessage
            {
                Provisioned = true,
                Settings = [new(ZduSettingEnum.MonitoringColumnTimeout, 9L, settingLevel)],
                Access = [new() { DorriBexId = 81, SyncLevel = 1 }],
                AccessDeny = [new() { DorriBexId = 82, SyncLevel = 1 }],
                PresenceSettings = [new() { DorriBexId = 83, PresenceSetting = ZduUserPresenceTypeEnum.Disabled, SyncLevel = 1 }],
            },
            "/api/V3/Door/Sync/Medium" => new MediumSyncV3ResponseMessage
            {
                Provisioned = true,
                AccessTemporary = [new() { DorriBexId = 84, Guid = Guid.NewGuid(), InstantFrom = now - Duration.FromHours(1), InstantTo = now + Duration.FromHours(1), SyncLevel = 1 }],
            },
            "/api/V3/Door/Sync/Fast" => new FastSyncV3ResponseMessage
            {
                Provisioned = true,
                Presences = [new() { DorriBexId = 85, Presence = ZduUserPresenceEnum.Present, Instant = now, SyncLevel = 1 }],
            },
            _ => null,
        };

        // Each data-change message starts the matching sync, which then calls the path answered
        // above.
        cloud.Send("Zdu.SlowDataChgBO");
        cloud.Send("Zdu.MedDataChgBO");
        cloud.Send("Zdu.FastDataChgBO");

        var repo = unit.Repo;
        // All three syncs finish in the background, so the test waits up to ten seconds for one
        // record from the medium sync and one from each of the others.
        Assert.True(SpinWait.SpinUntil(() => repo.UserPresenceSetting_Get(83) != null && repo.UserTemporaryAccess_GetBy_DorriBexId(84, now) != null
            && repo.UserState_GetBy_DorriBexId(85)?.Presence == ZduUserPresenceEnum.Present, 10000));
        Assert.NotNull(repo.UserAccessAllow_GetBy_DorriBexId(81));
        Assert.NotNull(repo.UserAccessDeny_GetBy_DorriBexId(82));
        // The monitoring timeout of 9 from the slow sync is stored as the setting.
        Assert.Equal(9, unit.Get<ISettingsRepository>().MonitoringColumnTimeoutSec);
    }

    [Fact]
    public void OpenDoor_FromTheCloud_PulsesTheRelay_AndItsEventGoesUpAtOnce()
    {
        // The door is put in AllowDeny access mode before the command is sent.
        unit.Door(ZduDoorAccessTypeEnum.AllowDeny);
        // Pulses already recorded are skipped so that only the pulses caused by this command are
        // checked.
        var pulses = unit.Board.Pulses.Count;

        cloud.Send("Zdu.OpenDoorBO");

        // At once: well before the IoT provider's sender wakes by itself (every 60 s).
        Assert.True(SpinWait.SpinUntil(() => cloud.Events().Any(x => x.EventType == ZduEventEnum.ManualOpen), 10000));
        // The command must cause exactly one new pulse, recorded as (1, 500).
        Assert.Equal([(1, 500)], unit.Board.Pulses.Skip(pulses));
    }
}
