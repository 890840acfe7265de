/*
 * Defines run, stop and configuration-loading operations for the main service.
 */
namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface IMainService
    {
        void Run();
        void Stop();

        void LoadConfig();
    }
}
