/*
 * Reply to an email change, with validation errors keyed by string and a Token string. Both start
 * empty rather than null.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserEmailChangeResponse : MobileResponseMessageBase, IHasValidationErrors
    {
        public Dictionary<string, string> ValidationErrors { get; set; } = new();
        public string Token { get; set; } = "";
    }
}
