/*
 * Provisioning service contract exposing only an Initialise call.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IProvisioningService
  {
    void Initialise();
  }
}
