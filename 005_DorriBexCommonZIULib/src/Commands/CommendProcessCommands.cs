namespace DorriBex.Common.ZIULib.Commands
{
    /// <summary>
    /// CommendV2EntRx process commands
    /// </summary>
    public static class CommendProcessCommands
    {
        /// <summary>
        /// Fire off the updating of Intercom Statistics
        /// </summary>
        public const string Import_IntercomStatistics = "IntercomStatistics";
    }
}
