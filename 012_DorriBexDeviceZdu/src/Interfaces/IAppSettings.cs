using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.SQLiteLib.Interfaces;

namespace DorriBex.Device.Zdu.Interfaces;

/// <summary>
/// Settings read at startup, combining the storage, log, version and proxy contracts with the
/// device's own identity codes.
/// </summary>
public interface IAppSettings : ISQLiteConfiguration, ILogConfig, IVersionInfo, IProxyConfig
{
    /// <summary>
    /// Beacon dongle MAC address
    /// </summary>
    string BeaconDongleMac { get; set; }

    /// <summary>
    /// Door dongle MAC address
    /// </summary>
    string DoorDongleMac { get; set; }

    /// <summary>
    /// Sync frequency
    /// </summary>
    int SyncFrequencyMS { get; }

    /// <summary>
    /// Movement sync frequency
    /// </summary>
    int SyncMovementFrequencyMS { get; }

    /// <summary>
    /// Maximum wait time for dongle initialization
    /// </summary>
    int DongleInitMaxWaitTimeMS { get; }

    /// <summary>
    /// Device access site
    /// </summary>
    uint SiteCode { get; }

    /// <summary>
    /// Device access code
    /// </summary>
    ushort DoorCode { get; }

    /// <summary>
    /// Device Type Code
    /// </summary>
    byte Device_Type { get; }

    /// <summary>
    /// Device CustomerID Code
    /// </summary>
    ushort Device_CustomerId { get; }

    /// <summary>
    /// Device SubType Code
    /// </summary>
    byte Device_SubType { get; }

    /// <summary>
    /// Device Modifier Code
    /// </summary>
    byte Device_Modifier { get; }

    /// <summary>
    /// Cloud host
    /// </summary>
    string CloudHost { get; }

    /// <summary>
    /// Cloud log host
    /// </summary>
    string LogHost { get; }
    
    /// <summary>
    /// Peripheral type
    /// </summary>
    string PeripheralType { get; }
}
