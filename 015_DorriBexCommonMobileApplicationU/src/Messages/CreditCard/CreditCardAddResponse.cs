/*
 * Reply to a card-add request. It returns the stored card's CardGuid, expiry, display name and
 * masked number, plus an ErrorMessage string, each string starting empty rather than null.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardAddResponse : MobileResponseMessageBase
    {
        public CardGuid CardGuid { get; set; }
        public LocalDate Expiry { get; set; }
        public string DisplayName { get; set; } = "";
        public string CardNumberMasked { get; set; } = "";
        public string ErrorMessage { get; set; } = "";
    }
}
