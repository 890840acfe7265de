using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    /// <summary>
    /// The OS command service of this program; Initialise subscribes the reboot topic.
    /// </summary>
    public interface IOSCommandService : IOSCommandServiceBase, IInitialisableService
    {
    }
}
