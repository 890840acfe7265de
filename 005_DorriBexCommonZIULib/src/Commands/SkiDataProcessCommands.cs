namespace DorriBex.Common.ZIULib.Commands
{
    /// <summary>
    /// Sky data process commands
    /// </summary>
    public static class SkiDataProcessCommands
    {

        /// <summary>
        /// Fire of the updating of events
        /// </summary>
        public const string Import_Events = "Events";

        /// <summary>
        /// Fire off the updating of movements
        /// </summary>
        public const string Import_Movements = "Movements";

        /// <summary>
        /// Fire off the updating of sessions
        /// </summary>
        public const string Import_Sessions = "Sessions";

        /// <summary>
        /// Fire off the updating of payments
        /// </summary>
        public const string Import_Payments = "Payments";

        /// <summary>
        /// Fire off the updating of Importer Information
        /// </summary>
        public const string Import_SiteInfo = "SiteInfo";
    }
}
