/*
 * Event service contract: records a reboot and publishes deferred events.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IEventServiceBase
  {
    void Reboot_Add();
    void PublishDeferred();
  }
}
