namespace DorriBex.Mobile.CommonLib.Enumerations;

/// <summary>
/// InProgress is set to 3, so the values are 0, 1, 3, 4, 5, and 2 is unused.
/// </summary>
public enum SyncResult
{
    /// <summary>
    /// Sync succeeded, but no new data was present
    /// </summary>
    NoChanges,

    /// <summary>
    /// Sync succeeded and new data is available
    /// </summary>
    NewData,

    /// <summary>
    /// Sync is current already running and can not run twice 
    /// </summary>
    InProgress = 3,

    /// <summary>
    /// Sync didn't complete due to a transient error (ex - bad network) and should be retried
    /// </summary>
    Error,

    /// <summary>
    /// Sync succeeded but the server indicates that there's more data to be synced immediately
    /// </summary>
    MoreData
}
