/*
 * Byte-sized event kinds numbered upward from 0, so inserting a member shifts every later value.
 */
namespace DorriBex.Common.ZduLib.Enumerations;

public enum ZduEventEnum : byte
{
    Unknown = 0,
    AppStart,
    Reboot,
    DoorOpened,
    AppVersion,
    AppUpTime,
    AppInputStatus,
    AccessGranted,
    AccessDenied,
    Online,
    Offline,
    SystemUpdate,
    /// <summary>
    /// Last distinct member, value 12; the aliases below add no new values.
    /// </summary>
    WormholeReset,

    // The door unit's names for the same events.
    StartUp = AppStart,
    Restart = Reboot,
    ManualOpen = DoorOpened,
    VersionInfo = AppVersion,
    RunningTime = AppUpTime,
    PeripheralState = AppInputStatus,
    DoorOpenTime = AccessGranted,
    DoorReject = AccessDenied,
    VersionUpdate = SystemUpdate
}
