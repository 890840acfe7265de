/*
 * Declares a single parameterless Initialise call and no other members.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IApplicationService
    {
        void Initialise();
    }
}
