/*
 * Sync service contract exposing only an Initialise call.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface ISyncService
  {
    void Initialise();
  }

}
