/*
 * Reply to terms acceptance that returns a UserDetails object, which is created empty by default.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserTermsAcceptedResponse : MobileResponseMessageBase
    {
        public UserDetails UserDetails { get; set; } = new();
    }
}
