namespace DorriBex.Common.ZIULib.Commands
{
    /// <summary>
    /// Entervo process commands
    /// </summary>
    public static class EntervoProcessCommands
    {

        /// <summary>
        /// Fire of the updating of events
        /// </summary>
        public const string Import_Events = "Events";

        /// <summary>
        /// Fire of the updating of movements
        /// </summary>
        public const string Import_Movements = "Movements";

        /// <summary>
        /// Fire of the updating of payments
        /// </summary>
        public const string Import_Payments = "Payments";

        /// <summary>
        /// Fire of the updating of Importer Information
        /// </summary>
        public const string Import_SiteInfo = "SiteInfo";

    }
}
