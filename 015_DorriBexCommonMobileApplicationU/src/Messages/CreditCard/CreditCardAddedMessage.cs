/*
 * Carries the card fields of the add response without ErrorMessage, and derives from
 * MobileMessageBase rather than from the response base.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardAddedMessage : MobileMessageBase
    {
        public CardGuid CardGuid { get; set; }
        public LocalDate Expiry { get; set; }
        public string DisplayName { get; set; } = "";
        public string CardNumberMasked { get; set; } = "";
    }
}
