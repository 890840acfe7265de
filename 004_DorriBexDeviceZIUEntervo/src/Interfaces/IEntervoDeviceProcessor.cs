/*
 * Declares one parameterless Initialise method and no other members.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoDeviceProcessor
    {
        void Initialise();
    }
}
