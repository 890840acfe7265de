/*
 * Declares Initialise and a parameterless MonitorNow that returns a bool result.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IMonitoringService
    {
        void Initialise();
        bool MonitorNow();
    }
}
