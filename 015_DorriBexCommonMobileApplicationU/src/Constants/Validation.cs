/*
 * A single underscore, used as the key for generic validation errors.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Constants
{
    public static class Validation
    {
        public const string GenericErrorKey = "_";
    }
}
