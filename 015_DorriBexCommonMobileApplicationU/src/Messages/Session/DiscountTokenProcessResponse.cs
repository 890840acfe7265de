/*
 * Reply to a discount token request. SessionGuid is nullable, so a reply may carry no session,
 * while Message defaults to an empty string.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    public class DiscountTokenProcessResponse : MobileResponseMessageBase
    {
        public SessionGuid? SessionGuid { get; set; }

        public string Message { get; set; } = "";
    }
}
