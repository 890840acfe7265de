using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.Zdu.Interfaces;

/// <summary>
/// Operating system commands of this unit.
/// </summary>
public interface IOSCommandService : IOSCommandServiceBase
{
}
