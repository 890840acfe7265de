/*
 * Contract for a service started with Initialise and halted with Stop.
 */
namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface ICloudService
    {
        void Initialise();
        void Stop();
    }
}
