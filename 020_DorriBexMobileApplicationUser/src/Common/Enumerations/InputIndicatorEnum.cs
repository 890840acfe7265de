/*
 * Display state of an input field after validation.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum InputIndicatorEnum
    {
        Default,
        Valid,
        Invalid
    }
}
