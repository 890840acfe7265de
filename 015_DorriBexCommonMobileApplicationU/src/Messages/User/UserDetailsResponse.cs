/*
 * Reply with the user's details that implements IHasValidationErrors. It holds a string-to-string
 * ValidationErrors dictionary and a UserDetails object, and both are created empty rather than
 * null.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDetailsResponse : MobileResponseMessageBase, IHasValidationErrors
    {
        public Dictionary<string, string> ValidationErrors { get; set; } = new();

        public UserDetails UserDetails { get; set; } = new();
    }
}
