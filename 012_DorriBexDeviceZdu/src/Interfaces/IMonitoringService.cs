/*
 * Requests an immediate monitoring pass and returns a boolean result.
 */
namespace DorriBex.Device.Zdu.Interfaces;

public interface IMonitoringService
{
    bool MonitorNow();
}
