/*
 * Device setting sync contract; the injector calls its Initialise after build.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IDeviceSettingSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
    }
}
