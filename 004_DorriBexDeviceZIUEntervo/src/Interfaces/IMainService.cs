/*
 * Declares parameterless calls to run, stop and load configuration.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IMainService
    {
        void Run();
        void Stop();
        void LoadConfig();
    }
}
