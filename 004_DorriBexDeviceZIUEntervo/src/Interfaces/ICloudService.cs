/*
 * Exposes only one parameterless Initialise method and nothing else.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface ICloudService
    {
        void Initialise();
    }
}
