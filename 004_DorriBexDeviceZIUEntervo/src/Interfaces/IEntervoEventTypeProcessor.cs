/*
 * Declares a single parameterless Initialise method and nothing else here.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoEventTypeProcessor
    {
        void Initialise();
    }
}
