/*
 * App pages. None is -1, which makes Default the zero value.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum PageEnum
    {
        /// <summary>
        /// Because Default is 0, an unset PageEnum field or default(PageEnum) reads as Default, not
        /// None.
        /// </summary>
        None = -1,
        Default,
        Home,
        Booking,
        FindUs,
        Payment,
        HelpNow,
        Terms,
        FAQ,
        Privacy,
        Support,
        History,
        DetailsEdit,
        Vehicle,
        Video,
        Permit,
        Alert,
        Violations
    }
}
