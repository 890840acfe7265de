/*
 * Byte-sized setting keys, each paired with a string value in SettingSyncDetail.
 */
namespace DorriBex.Common.ZduLib.Enumerations;

public enum ZduSettingEnum : byte
{
    Unknown = 0,
    DoorAccessType,
    DoorPresenceType,
    OutputDoorPort,
    OutputDoorDuration,
    /// <summary>
    /// Value 5 is skipped, so this member is pinned at 6 and those after it run from 7 to 11.
    /// </summary>
    AutoDisconnectTimeOutMS = 6,
    MonitoringColumnFrequencyMS,
    MonitoringColumnTimeoutSec,
    MonitoringTemperatureFrequencyMS,
    MonitoringSystemFrequencyMS,
    /// <summary>
    /// BeaconPower, value 11, has no door unit alias below.
    /// </summary>
    BeaconPower,

    // The door unit's names for the same settings.
    DoorAccess = DoorAccessType,
    DoorPresence = DoorPresenceType,
    DoorOutputPort = OutputDoorPort,
    DoorOutputDuration = OutputDoorDuration,
    AutoDisconnectTimeOut = AutoDisconnectTimeOutMS,
    MonitoringColumnFreq = MonitoringColumnFrequencyMS,
    MonitoringColumnTimeout = MonitoringColumnTimeoutSec,
    MonitoringTemperatureFreq = MonitoringTemperatureFrequencyMS,
    MonitoringSystemFrequency = MonitoringSystemFrequencyMS
}
