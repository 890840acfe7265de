/*
 * Contract for the main service: load configuration, run and stop.
 */
namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IMainService
    {
        void Run();
        void Stop();
        void LoadConfig();
    }
}
