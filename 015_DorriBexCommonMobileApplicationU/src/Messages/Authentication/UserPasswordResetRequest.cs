/*
 * Password reset request that carries only the account email, as a plain string.
 */
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;

public class UserPasswordResetRequest : MobileRequestMessageBase
{
    public string Email { get; set; } = ""!;
}
