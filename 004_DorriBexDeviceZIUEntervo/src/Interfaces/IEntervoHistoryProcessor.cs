/*
 * Declares one Initialise method taking no arguments, and nothing more.
 */
namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoHistoryProcessor
    {
        void Initialise();
    }
}
