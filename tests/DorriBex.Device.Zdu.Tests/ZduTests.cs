/*
 * Drives the door unit shared through Unit: its access decisions, its dongle and board traffic,
 * its command mode, settings sync and monitoring crons. Each check reads what lands in the
 * repository, the fake ports or the fake board. Every test class in the "unit" collection shares
 * one Unit, so the repository and the written-frame and pulse queues keep what earlier tests left.
 * Tests that read those queues note their counts first and skip past them. Each test uses its own
 * DorriBex ids, so entries added by other tests cannot change its answers. Tests that ask for a
 * decision call Door first, which stores the access type they need and reloads the door.
 */
using System.Diagnostics;
using DorriBex.Common.BluetoothTransportLib.Providers;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Common.ZduLib.Messages;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Device.Shared;
using DorriBex.Device.Zdu.DAL.DO;
using DorriBex.Device.Zdu.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using Xunit;
using static DorriBex.Common.BluetoothTransportLib.Enumerations.DoorResponseEnum;

namespace DorriBex.Device.Zdu.Tests;

/// <summary>
/// The collection hands in the single Unit fixture, shared with the other classes of that
/// collection, and xUnit does not run those classes in parallel with these tests.
/// </summary>
[Collection("unit")]
public class ZduTests(Unit unit)
{
    /// <summary>
    /// Read once when the class is first used. The temporary passes below therefore sit one hour
    /// either side of that moment, which keeps pass 13 current and pass 14 in the future for the
    /// rest of the run.
    /// </summary>
    private static readonly Instant Now = SystemClock.Instance.GetCurrentInstant();

    [Fact]
    public void Decision_DenyAll_DenyList_TemporaryPass_AllowList()
    {
        // Id 11 is on both lists, 12 is only allowed, 13 holds a pass covering Now, 14 holds a
        // pass starting an hour later, and 15 is on nothing.
        var repo = unit.Repo;
        repo.UserAccessDeny_Add(new() { DorriBexId = 11 });
        repo.UserAccessAllow_Add(new() { DorriBexId = 11 });
        repo.UserAccessAllow_Add(new() { DorriBexId = 12 });
        repo.UserTemporaryAccess_Add(new() { DorriBexId = 13, Guid = Guid.NewGuid(), InstantFrom = Now - Duration.FromHours(1), InstantTo = Now + Duration.FromHours(1) });
        repo.UserTemporaryAccess_Add(new() { DorriBexId = 14, Guid = Guid.NewGuid(), InstantFrom = Now + Duration.FromHours(1), InstantTo = Now + Duration.FromHours(2) });

        // NoAccess refuses even 12, which AllowDeny opens a few lines below.
        unit.Door(ZduDoorAccessTypeEnum.NoAccess);
        Assert.Equal(RejectExplicit, unit.Id(12));

        unit.Door(ZduDoorAccessTypeEnum.AllowDeny);
        Assert.Equal(RejectExplicit, unit.Id(11)); // the deny list wins over the allow list
        Assert.Equal(Open, unit.Id(12));
        Assert.Equal(Open, unit.Id(13));
        Assert.Equal(RejectExplicit, unit.Id(14)); // pass not yet valid
        Assert.Equal(RejectExplicit, unit.Id(15)); // on no list
    }

    [Fact]
    public void Decision_AllowAll_OpensOnlyOnceProvisioned()
    {
        // Under AllowAll an unlisted id is still refused while the provisioning config holds no
        // server public key.
        unit.Door(ZduDoorAccessTypeEnum.AllowAll);
        Assert.Equal(RejectExplicit, unit.Id(21));

        using var scope = unit.Services.CreateScope();
        // Sets the server public key on the provisioning config resolved from a fresh scope, using
        // a private key made by the unit's own RSA provider. Only the public half is stored.
        var config = scope.ServiceProvider.GetRequiredService<IProvisioningConfig>();
        var rsa = unit.Get<IRsaKeyProvider>();
        rsa.PrivateKeyCreate(out var key);
        config.ServerPublicKey = rsa.PublicKeyFromPrivateKey(key);
        try
        {
            Assert.Equal(Open, unit.Id(21));
        }
        finally
        {
            // Cleared even when the assertion fails, so the shared unit goes back to the
            // unprovisioned state this test started from.
            config.ServerPublicKey = null;
        }
    }

    [Fact]
    public void Decision_PresenceRule()
    {
        // All three ids are allowed, so only the presence rule can refuse them. 31 has no stored
        // state, 32 is present as of Now, and 33 has presence disabled in its own setting.
        var repo = unit.Repo;
        foreach (var id in new long[] { 31, 32, 33 })
            repo.UserAccessAllow_Add(new() { DorriBexId = id });
        repo.Save(new UserStateDO { DorriBexId = 32, Presence = ZduUserPresenceEnum.Present, PresenceUpdateInstant = Now });
        repo.Save(new UserPresenceSettingDO { DorriBexId = 33, Presence = ZduUserPresenceTypeEnum.Disabled });

        unit.Door(ZduDoorAccessTypeEnum.AllowDeny, ZduDoorPresenceTypeEnum.Present);
        Assert.Equal(Rejected, unit.Id(31)); // no state: not there
        Assert.Equal(Open, unit.Id(32));
        Assert.Equal(Open, unit.Id(33)); // the user's own setting lifts the rule

        // NotPresent inverts the rule: 31, with no state, opens, and 32, present, is refused. The
        // presence rule answers Rejected, not the RejectExplicit of the list checks.
        unit.Door(ZduDoorAccessTypeEnum.AllowDeny, ZduDoorPresenceTypeEnum.NotPresent);
        Assert.Equal(Open, unit.Id(31));
        Assert.Equal(Rejected, unit.Id(32));
    }

    [Fact]
    public void PhoneIdFromDoorDongle_RepliesOpen_PulsesRelay_RecordsMovementAndEvent()
    {
        unit.Repo.UserAccessAllow_Add(new() { DorriBexId = 41 });
        unit.Door(ZduDoorAccessTypeEnum.AllowDeny);
        // Counts are taken after Door, because the queues already hold frames and pulses from
        // setup and from earlier tests.
        var written = unit.DoorPort.Written.Count;
        var pulses = unit.Board.Pulses.Count;

        unit.DoorPort.Feed(0x12, [1, 2, 3, 4, 5, 6]); // a phone connects
        // The id is encrypted against DoorMac, the address the door port's fake gives when asked
        // for its MAC, so the reply comes from the door dongle only.
        unit.DoorPort.Feed(0x14, new DoorBluetoothEncryptionProvider().EncryptV1(Unit.DoorMac, 41, -60));

        // Skip(written) leaves only this exchange's frames, in order. The open reply carries the
        // byte value of Open itself.
        Assert.Equal([[0x17, 1, 1], [0x17, 1, (byte)Open], [0x18]], unit.DoorPort.Written.Skip(written)); // received, open, disconnect
        // One pulse, on the relay and for the duration that Door stored.
        Assert.Equal([(1, 500)], unit.Board.Pulses.Skip(pulses));
        // Single works because id 41 belongs to this test alone.
        var movement = unit.Repo.UserMovements_Get(1000).Single(x => x.DorriBexId == 41);
        Assert.Equal((UserMovementTypeEnum.BluetoothOpenAllow, true), (movement.MovementType, movement.AccessGranted));
        Assert.Contains(unit.Repo.ZduEvents_Get(), x => x.EventType == ZduEventEnum.DoorOpenTime && x.DorriBexId == 41);
    }

    [Fact]
    public void Dongles_SetUpAsDoorAdvertisingThisDoor_AndBeacon()
    {
        // Collects every frame either port has received since setup. Single requires exactly one
        // to start with 0x13, whatever other tests wrote.
        var advert = unit.DoorPort.Written.Concat(unit.BeaconPort.Written).Where(x => x[0] == 0x13).ToList();
        // The bytes from index 2 on parse as DeviceDetails. These must carry site 100 and door 7
        // from Unit's arguments, and the door dongle's MAC.
        var details = new DeviceDetails(Assert.Single(advert)[2..]);
        Assert.Equal((100u, (ushort)7, Unit.DoorMac), (details.SiteCode, details.DeviceCode, details.MacAddress));
        // Take(4) checks the beacon port's first frames from setup, which later writes cannot
        // disturb.
        Assert.Equal([[0x10], [0x11], [0x14], [0x2B, 1, 15]], unit.BeaconPort.Written.Take(4)); // version, MAC, beacon, full power
    }

    [Fact]
    public void BoardInputs_ToggleBeacon_TestOpen_TestUser()
    {
        // Input 3 opens for 1234 through the normal decision, so 1234 must be on the allow list.
        // Each Press calls the bound handler with true, then with false.
        unit.Repo.UserAccessAllow_Add(new() { DorriBexId = 1234 });
        unit.Door(ZduDoorAccessTypeEnum.AllowDeny);
        var pulses = unit.Board.Pulses.Count;

        unit.Board.Press(1);
        // Last is the beacon port's newest frame, so nothing else may be written to it after the
        // toggle.
        Assert.Equal([0x12], unit.BeaconPort.Written.Last()); // the beacon now advertises DorriBex
        unit.Board.Press(2);
        unit.Board.Press(3); // the test user, 1234, opens through the access decision

        // Three relay 1 pulses of 500 ms are expected across the three presses.
        Assert.Equal([(1, 500), (1, 500), (1, 500)], unit.Board.Pulses.Skip(pulses));
        Assert.Contains(unit.Repo.UserMovements_Get(1000), x => x.DorriBexId == 1234 && x.AccessGranted);
    }

    [Fact]
    public void PipeCommands_DorriBexId_StatusSend_DumpDatabase()
    {
        unit.Repo.UserAccessAllow_Add(new() { DorriBexId = 51 });
        unit.Door(ZduDoorAccessTypeEnum.AllowDeny);

        // The assertions read this unit's repository, so the command's effect must reach the
        // running unit and not some store of the child process.
        Assert.Contains("Movement Added", Pipe("DorriBexId", "51"));
        Assert.Contains(unit.Repo.UserMovements_Get(1000), x => x.DorriBexId == 51 && x.AccessGranted);
        Assert.Contains("Success", Pipe("Status.Send"));
        // FakeBoard's InputStateCurrent is always 0, which the status event records as eight zero
        // bits after "0b".
        Assert.Contains(unit.Repo.ZduEvents_Get(), x => x.EventType == ZduEventEnum.PeripheralState && x.Data == "0b00000000");
        Assert.Contains("DBRepository.UserAccessAllowDO.Count", Pipe("dump.Database"));
    }

    [Fact]
    public void SettingsSync_AppliesNewerLevelsInOrder_AndReloadsTheDoor()
    {
        unit.Repo.UserAccessAllow_Add(new() { DorriBexId = 61 });
        // Starts at NoAccess, so only the synced setting can open 61.
        unit.Door(ZduDoorAccessTypeEnum.NoAccess);
        using var scope = unit.Services.CreateScope();
        var process = scope.ServiceProvider.GetRequiredService<ISettingsProcessService>();

        // One batch carries two DoorAccess entries: level 7 sets AllowDeny and level 5 sets 0. The
        // door opening afterwards shows that level 5 did not override level 7, and that the door
        // was reloaded without calling Door.
        process.Process([new(ZduSettingEnum.DoorAccess, (long)ZduDoorAccessTypeEnum.AllowDeny, 7), new(ZduSettingEnum.DoorAccess, 0L, 5)]);
        Assert.Equal(Open, unit.Id(61));

        process.Process([new(ZduSettingEnum.DoorAccess, 0L, 6)]); // not above the stored level 7
        Assert.Equal(Open, unit.Id(61));
    }

    [Fact]
    public void MonitoringCrons_Registered_TemperatureRunStoresAReading()
    {
        var cron = unit.Get<ICronProvider>();
        // Order sorts the names, so the check does not depend on registration order.
        Assert.Equal(["SystemMonitorCron", "TemperatureMonitorCron"], cron.CronList().Order());

        // The stored reading's instant, or null when none exists yet. The spin then waits up to
        // 5000 ms for a reading with a different instant, since the scheduled run completes later.
        var before = unit.Repo.ZduMonitoringTemp_Get()?.Instant;
        Assert.True(cron.ScheduleNow("TemperatureMonitorCron"));
        Assert.True(SpinWait.SpinUntil(() => unit.Repo.ZduMonitoringTemp_Get()?.Instant != before, 5000));
    }

    // The program's own command mode, in its own process as a person runs it.
    private static string Pipe(params string[] command)
    {
        // Starts the built program assembly through dotnet, with --command followed by the given
        // words. Only standard output is redirected.
        using var cli = Process.Start(new ProcessStartInfo("dotnet", [typeof(Program).Assembly.Location, "--command", .. command]) { RedirectStandardOutput = true });
        // Reading to the end before WaitForExit keeps a full output pipe from blocking the child.
        var output = cli.StandardOutput.ReadToEnd();
        cli.WaitForExit();
        return output;
    }
}
