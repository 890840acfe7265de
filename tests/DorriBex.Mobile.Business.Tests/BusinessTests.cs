/*
 * Runs the business library's manual-open and detection paths on a Rig, which wires up the
 * library's own registrations with a scripted radio and proxy stubs. The theory gives each unit
 * type an answer byte and checks the published ManualOpenResultTopic and whether the link was
 * dropped. The other tests check a pending handover's id and status change, the invalid-card
 * warning, which adverts make a unit active, and which missing capability stops scanning.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;
using DorriBex.Mobile.Application.User.BusinessLib.Extensions;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.DetectionLib.Enumerations;
using Xunit;
using Type_ = DorriBex.Mobile.DetectionLib.Enumerations.DetectedDeviceTypeEnum;

namespace DorriBex.Mobile.Business.Tests;

// One rig at a time: 021's Locator holding the radio is static.
[Collection("radio")]
public class BusinessTests
{
    // '-' stands for a connect that fails; gates answer with letters, doors with bytes 1 to 4.
    [Theory]
    [InlineData(Type_.ManualLaneZone, 'O', ManualOpenResultEnum.Opened, false)]
    [InlineData(Type_.AutoLane, 'W', ManualOpenResultEnum.Unknown, true)]
    [InlineData(Type_.ManualLaneProximity, 'C', ManualOpenResultEnum.FailedCreditCard, false)]
    [InlineData(Type_.AutoLaneSecondary, 'D', ManualOpenResultEnum.DoubleOpen, false)]
    [InlineData(Type_.ManualLaneZone, 'N', ManualOpenResultEnum.NotOnLoop, false)]
    [InlineData(Type_.ManualLaneZone, 'I', ManualOpenResultEnum.InvalidCredential, false)]
    [InlineData(Type_.ManualLaneZone, 'P', ManualOpenResultEnum.InvalidPresence, false)]
    [InlineData(Type_.ManualLaneZone, '-', ManualOpenResultEnum.Unknown, true)]
    [InlineData(Type_.ManualDoor, '\u0002', ManualOpenResultEnum.Opened, true)]
    [InlineData(Type_.AutoDoor, '\u0001', ManualOpenResultEnum.Unknown, false)]
    [InlineData(Type_.ManualDoor, '\u0003', ManualOpenResultEnum.InvalidCredential, true)]
    [InlineData(Type_.ManualDoor, '\u0004', ManualOpenResultEnum.InvalidPresence, true)]
    [InlineData(Type_.ManualDoor, '-', ManualOpenResultEnum.Unknown, false)]
    public void ManualOpen_WritesTheEncryptedId_AndMapsTheUnitsAnswer(DetectedDeviceTypeEnum type, char code, ManualOpenResultEnum result, bool disconnected)
    {
        var rig = new Rig();
        // With Refuse set, the connect comes back not connected.
        rig.Radio.Refuse = code == '-';
        var link = rig.Start().Open(type);
        // A refused connect never prepares the characteristics, so there is nothing to inspect or
        // answer on.
        if (!rig.Radio.Refuse)
        {
            // The encrypted id is written under service "DEAF" for gates and "0666" for doors.
            Assert.Equal(Rig.ServiceOf(type), link.Encrypted.Service);
            // Decrypting with the advert's Mac gives back the user's id.
            Assert.Equal(Rig.UserId, Rig.Decrypt(type, link.Encrypted.Value));
            link.Answer((byte)code);
        }

        // When no result was published the test reads Unknown, and the refused rows expect
        // Unknown.
        Assert.Equal(result, rig.Results.SingleOrDefault()?.Result ?? ManualOpenResultEnum.Unknown);
        Assert.Equal(disconnected, link.Terminated);
    }

    [Fact]
    public void ManualOpen_UsesAPendingHandoversId_AndMovesTheHandoverOn()
    {
        var rig = new Rig();
        var site = Guid.NewGuid();
        // The platform service reports a site and a handover id for it. Both are read through the
        // stub's bag.
        rig.Bag(typeof(IPlatformService))["GetSiteGuid"] = site;
        rig.Bag(typeof(IPlatformService))["GetSessionTransferorDorriBexIdForSite"] = 99L;
        var link = rig.Start().Open(Type_.ManualLaneZone);

        // The handover's id, 99, is written instead of the user's id.
        Assert.Equal(99L, Rig.Decrypt(Type_.ManualLaneZone, link.Encrypted.Value));
        // The logged call shows the handover for this site moved from Approved to Completed.
        Assert.Contains($"SetSessionTransferStatusForSite({site},Approved,Completed)", rig.Calls);
    }

    [Fact]
    public void ManualOpen_WithAnInvalidCard_WarnsOnce_AndDoesNotConnect()
    {
        var rig = new Rig().Start();
        var unit = rig.Detect(Type_.ManualDoor);
        // The card is marked invalid after detection and read on each open, because the bag is
        // shared with the stub.
        rig.Bag(typeof(IAppState))["CreditCardInvalid"] = true;
        rig.Business.OpenDevice_Manual(unit);
        rig.Business.OpenDevice_Manual(unit);

        // Neither open reached the radio.
        Assert.Null(rig.Radio.Link);
        // Two opens raise a single invalid-card notification.
        Assert.Single(rig.Calls, c => c.StartsWith("SystemNotification(CreditCardInvalidNotificationMessage"));
    }

    [Fact]
    public void Detection_ListsAUnitAfterFiveAdvertsWithSignal_NeverAChirpBeacon()
    {
        // A rig started with the default bags has its scans registered, so the test can feed them.
        var rig = new Rig().Start();
        // A scan with no device raises the not-responding alert until some device has been found.
        rig.Radio.Scans["DEAF"].ScanReceived("none", null, Rig.Advert(Type_.ManualLaneZone), -60, DateTime.UtcNow);
        // Neither unit becomes active: one is a chirp beacon and the other advertises with a
        // signal of 0.
        for (var i = 0; i < 5; i++)
        {
            rig.Radio.Advertise("DEAF", "beacon", Rig.Advert(Type_.BeaconChirp));
            rig.Radio.Advertise("DEAF", "silent", Rig.Advert(Type_.ManualLaneZone), rssi: 0);
        }
        Assert.Empty(rig.Business.ActiveDevices);

        var unit = rig.Detect(Type_.ManualLaneZone);
        // A scan with no device after a unit has been found raises no further alert.
        rig.Radio.Scans["DEAF"].ScanReceived("none", null, Rig.Advert(Type_.ManualLaneZone), -60, DateTime.UtcNow);

        // The site code 42 and device id 7 come from Rig.Advert.
        Assert.Equal((42u, (ushort)7), (unit.SiteCode, unit.DeviceId));
        Assert.True(unit.IsManualOpen());
        Assert.False(Type_.BeaconChirp.IsManualOpen());
        // Exactly one not-responding alert, from the first empty scan before any unit was found.
        Assert.Single(rig.Calls, c => c.StartsWith("AlertNotification(Error_Title,Door_NotRespondingMessage"));
    }

    [Theory]
    [InlineData(typeof(IAppState), "CurrentAppVersionBlacklisted", true)]
    [InlineData(typeof(IAppState), "UserLoggedIn", false)]
    [InlineData(typeof(IBluetoothController), "State_Get", BluetoothStateEnum.TurnedOff)]
    [InlineData(typeof(ILocationServicesController), "State_Get", LocationServicesStateEnum.TurnedOff)]
    [InlineData(typeof(IPermissionProvider), "IsGranted", false)]
    public void Scan_DoesNotStart_WithoutEveryCapability(Type service, string member, object value)
    {
        var rig = new Rig();
        // One capability is withdrawn and the rest are left at the rig's defaults.
        rig.Bag(service)[member] = value;

        // No scan config reached the radio, so scanning never started.
        Assert.Empty(rig.Start().Radio.Scans);
    }
}
