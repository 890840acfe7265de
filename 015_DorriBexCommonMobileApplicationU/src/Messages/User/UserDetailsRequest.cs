/*
 * Request for the user's details. It carries no fields of its own.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDetailsRequest : MobileRequestMessageBase
    { }
}
