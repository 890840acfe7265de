/*
 * Password reset result that exposes per-field validation errors through IHasValidationErrors and
 * a text through IHasMessage.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;

public class UserPasswordResetResponse : MobileResponseMessageBase, IHasValidationErrors, IHasMessage
{
    /// <summary>
    /// Starts as an empty dictionary rather than null.
    /// </summary>
    public Dictionary<string, string> ValidationErrors { get; set; } = [];
    public string Message { get; set; } = ""!;
}
