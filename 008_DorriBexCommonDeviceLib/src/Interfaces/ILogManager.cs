/*
 * Log manager contract exposing only an Initialise call.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface ILogManager
  {
    void Initialise();
  }
}
