/*
 * Request to delete the user. It carries no fields beyond MobileRequestMessageBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDeleteRequest : MobileRequestMessageBase
    { }
}
