/*
 * Vehicle sync contract, marked for auto-initialisation after the container is built.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IVehicleSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
    }
}
