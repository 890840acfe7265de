using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

/// <summary>
/// Provides operations to sync data
/// </summary>
public interface ISyncProvider
{
    /// <summary>
    /// Sync all data whether from backup and/or server
    /// </summary>
    Task Sync_All();

    /// <summary>
    /// Returns MoreData when another round is needed.
    /// </summary>
    Task<SyncResultEnum> Sync_Sessions_Async();
}
