namespace DorriBex.CommonLib.Enumerations
{
    /// <summary>
    /// PG sync dependencies value
    /// </summary>
    public enum SyncTypeEnum
    {
        /// <summary>The delta</summary>
        Delta = 0,
        /// <summary>
        /// Run synchronization for all linked entity dependencies
        /// </summary>
        Batched = 1
    }
}
