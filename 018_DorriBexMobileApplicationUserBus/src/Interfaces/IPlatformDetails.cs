/*
 * Read-only device and OS description: API level, manufacturer, platform type, system and hardware
 * versions, model and a details string.
 */
using DorriBex.CommonLib.Enumerations;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IPlatformDetails
{
    int APILevel { get; }
    string DeviceManufacturer { get; }
    DeviceTypeEnum Platform { get; }
    string SystemVersion { get; }
    string HardwareVersion { get; }
    string HardwareModel { get; }
    string DeviceDetails { get; }
}
