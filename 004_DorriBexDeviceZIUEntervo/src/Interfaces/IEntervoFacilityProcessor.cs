/*
 * Exposes only a parameterless Initialise method, with no other members.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoFacilityProcessor
    {
        void Initialise();
    }
}
