/*
 * Permit sync contract that also takes part in auto-initialisation.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IPermitSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
    }
}
