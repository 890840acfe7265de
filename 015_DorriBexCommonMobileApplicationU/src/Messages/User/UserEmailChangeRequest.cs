/*
 * Request to change the email address. It holds only the new address and does not send the old
 * one.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserEmailChangeRequest : MobileRequestMessageBase
    {
        public string EmailNew { get; set; } = "";
    }
}
