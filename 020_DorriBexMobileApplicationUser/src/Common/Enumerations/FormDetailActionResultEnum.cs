/*
 * Outcome of a form-detail button: do nothing, reload, or close.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum FormDetailActionResultEnum
    {
        None,
        Reload,
        Close
    }
}
