/*
 * Start, stop and config-load entry points for the main service.
 */
namespace DorriBex.Device.Zdu.Interfaces;

public interface IMainService
{
    public void Run();
    public void Stop();
    public void LoadConfig();
}
