/*
 * Request a client sends to add a card. The card data travels as four separate string parts, with
 * the name on the card, the expiry, the CVC and a Hold flag, and every string starts empty rather
 * than null.
 */
using NodaTime;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard
{
    public class CreditCardAddRequest : MobileRequestMessageBase
    {
        public LocalDate Expiry { get; set; }
        public bool Hold { get; set; }
        public string DisplayName { get; set; } = "";
        public string NameOnCard { get; set; } = "";
        public string CardPart1 { get; set; } = "";
        public string CardPart2 { get; set; } = "";
        public string CardPart3 { get; set; } = "";
        public string CardPart4 { get; set; } = "";
        public string Cvc { get; set; } = "";
    }
}
