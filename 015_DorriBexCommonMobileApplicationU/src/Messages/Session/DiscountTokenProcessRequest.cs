/*
 * Request that carries one discount token as a string, empty by default, for processing.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
    public class DiscountTokenProcessRequest : MobileRequestMessageBase
    {
        public string DiscountToken { get; set; } = "";
    }
}
