/*
 * Request to change the password. It carries the old and the new password as plain strings, both
 * empty by default.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserPasswordChangeRequest : MobileRequestMessageBase
    {
        public string PasswordOld { get; set; } = "";

        public string PasswordNew { get; set; } = "";
    }
}
