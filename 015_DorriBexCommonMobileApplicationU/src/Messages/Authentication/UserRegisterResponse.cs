/*
 * Registration result that carries a token, optional UserDetails, and validation errors exposed
 * through IHasValidationErrors.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication
{
    public class UserRegisterResponse : MobileResponseMessageBase, IHasValidationErrors
    {
        public string Token { get; set; } = ""!;

        /// <summary>
        /// Nullable, so readers must check it before use.
        /// </summary>
        public UserDetails? UserDetails { get; set; }

        public Dictionary<string, string> ValidationErrors { get; set; } = [];
    }
}
