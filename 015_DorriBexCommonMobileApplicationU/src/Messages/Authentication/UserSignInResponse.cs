/*
 * Sign-in result with a token, optional UserDetails and validation errors. It also carries a set
 * of service and page URLs, an environment name and an environment colour that the client receives
 * at sign-in.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication
{
    public class UserSignInResponse : MobileResponseMessageBase, IHasValidationErrors
    {
        public string Token { get; set; } = ""!;

        public UserDetails? UserDetails { get; set; }

        public Dictionary<string, string> ValidationErrors { get; set; } = [];

        /// <summary>
        /// Each URL is a plain string; nothing in this class parses or checks it.
        /// </summary>
        public string DiagnosticLogUrl { get; set; } = ""!;
        public string EventLogUrl { get; set; } = ""!;
        public string ApiServiceUrl { get; set; } = ""!;
        public string SupportUrl { get; set; } = ""!;
        public string TermsUrl { get; set; } = ""!;
        public string FAQUrl { get; set; } = ""!;
        public string PrivacyUrl { get; set; } = ""!;
        public string DataLogUrl { get; set; } = ""!;
        public string SiteInfoUrl { get; set; } = ""!;
        public string DetectionLogUrl { get; set; } = ""!;
        public string Environment { get; set; } = ""!;

        /// <summary>
        /// An unsigned 32-bit colour whose name gives the layout RRGGBB, so 0xFF0000 would be pure
        /// red.
        /// </summary>
        public uint EnvColor_Hex_RRGGBB { get; set; }
    }
}
