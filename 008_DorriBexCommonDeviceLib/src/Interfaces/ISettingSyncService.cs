/*
 * Setting sync service contract exposing only an Initialise call.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{

  public interface ISettingSyncService
  {
    void Initialise();
  }
}
