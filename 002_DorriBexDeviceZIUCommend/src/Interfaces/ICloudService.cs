/*
 * Cloud service contract exposing only an Initialise entry point.
 */
namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface ICloudService
    {
        void Initialise();
    }
}
