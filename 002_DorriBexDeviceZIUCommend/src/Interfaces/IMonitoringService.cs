/*
 * Defines initialisation and an on-demand monitoring run that returns a bool.
 */
namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface IMonitoringService
    {
        void Initialise();

        bool MonitorNow();
    }
}
