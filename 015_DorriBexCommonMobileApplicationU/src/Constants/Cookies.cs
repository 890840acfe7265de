/*
 * Cookie names for the pre-auth token, the complete token, the operating system and the culture,
 * each with a dorribex_ prefix.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Constants
{
    public static class Cookies
    {
        public const string PreAuthToken = "dorribex_preauthtoken";
        public const string Os = "dorribex_os";
        public const string CompleteToken = "dorribex_completetoken";
        public const string Culture = "dorribex_culture";
    }
}
