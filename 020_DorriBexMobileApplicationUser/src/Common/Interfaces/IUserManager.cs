/*
 * Updates the user's details and offers two logout entry points, one of them marked as
 * user-initiated.
 */
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IUserManager
    {
        void UserDetails_Update(UserDetails userDetails);
        void Logout();
        void UserInitiatedLogout();
    }
}
