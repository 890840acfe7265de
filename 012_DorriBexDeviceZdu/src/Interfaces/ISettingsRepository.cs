/*
 * Read-write runtime settings: timing values whose suffix gives the unit, door access and presence
 * modes, the output door port and beacon power.
 */
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Device.Zdu.Interfaces;

public interface ISettingsRepository
{
    int    MonitoringColumnFrequencyMS      { get; set; }
    int    MonitoringTemperatureFrequencyMS { get; set; }
    /// <summary>
    /// Unlike the other timing values, this one is in seconds.
    /// </summary>
    int    MonitoringColumnTimeoutSec       { get; set; }
    int    IotMovementSyncMS                { get; set; }
    int    MonitoringSystemFrequencyMS      { get; set; }
    ZduDoorAccessTypeEnum DoorAccessType { get; set; }
    ZduDoorPresenceTypeEnum DoorPresenceType { get; set; }
    int    OutputDoorDurationMS             { get; set; }
    int    OutputDoorPort                   { get; set; }
    int    AutoDisconnectTimeOutMS          { get; set; }
    int    BeaconPower                      { get; set; }
}
