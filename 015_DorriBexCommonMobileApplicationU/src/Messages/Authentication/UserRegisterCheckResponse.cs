/*
 * Registration check result: a Valid flag plus an Error text.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;

public class UserRegisterCheckResponse : MobileResponseMessageBase
{
    public bool Valid { get; set; }
    public string Error { get; set; } = ""!;
}
