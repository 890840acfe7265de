/*
 * Localisation sync contract, marked for auto-initialisation after container build.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ILocalisationSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
    }
}
