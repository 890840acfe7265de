/*
 * Declares a single parameterless Initialise method and no other members.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoTariffProcessor
    {
        void Initialise();
    }
}
