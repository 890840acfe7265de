/*
 * Contract for a service whose only member is a parameterless Initialise.
 */
namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IApplicationService
    {
        void Initialise();
    }
}
