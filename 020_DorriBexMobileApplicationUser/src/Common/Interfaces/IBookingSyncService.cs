/*
 * Booking sync contract, auto-initialised once the dependency container is built.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IBookingSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
    }
}
