/*
 * Application service started through one Initialise call.
 */
namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface IApplicationService
    {
        void Initialise();
    }
}
