/*
 * Contract for a monitoring service with a single Initialise entry point.
 */
namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IMonitoringService
    {
        void Initialise();
    }
}
