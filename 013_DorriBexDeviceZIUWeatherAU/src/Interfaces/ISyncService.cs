/*
 * Contract for a sync service with a single Initialise entry point.
 */
namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface ISyncService
    {
        void Initialise();
    }
}
