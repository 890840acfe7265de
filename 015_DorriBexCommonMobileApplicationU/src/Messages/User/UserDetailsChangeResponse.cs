/*
 * Extends UserDetailsResponse with a Token string that defaults to empty.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDetailsChangeResponse : UserDetailsResponse
    {
        public string Token { get; set; } = "";
    }
}
