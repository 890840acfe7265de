/*
 * Registration check request that carries the email and password a user is about to register with.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;

public class UserRegisterCheckRequest : MobileRequestMessageBase
{
    public string Email { get; set; } = ""!;
    public string Password { get; set; } = ""!;
}
