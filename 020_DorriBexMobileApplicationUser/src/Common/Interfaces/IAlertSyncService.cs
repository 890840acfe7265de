/*
 * Sync service contract that is also auto-initialised after the container is built.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IAlertSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
    }
}
