namespace DorriBex.Common.ZIULib.Constants
{
    /// <summary>
    /// The http header constants
    /// </summary>
    public class Headers
    {
        /// <summary>
        /// The site code
        /// </summary>
        public const string SiteCode = "X-SiteCode";

        /// <summary>
        /// The interface Code
        /// </summary>
        public const string InterfaceCode = "X-InterfaceCode";
    }
}
