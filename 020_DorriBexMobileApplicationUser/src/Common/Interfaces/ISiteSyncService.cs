/*
 * Site sync contract, auto-initialised once the container has been built.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ISiteSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
    }
}
