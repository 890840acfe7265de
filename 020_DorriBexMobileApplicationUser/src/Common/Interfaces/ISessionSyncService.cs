/*
 * A session sync service that can also apply a single session's details.
 */
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ISessionSyncService : ISyncService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise
    {
        bool Sync_Single(SessionDetails session);
    }
}
