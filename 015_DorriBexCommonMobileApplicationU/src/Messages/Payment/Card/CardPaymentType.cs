/*
 * Offers a stored card as a payment type, holding its guid, expiry, display name and a Number
 * string. It mirrors the card fields of the card-add response, with Number where that has
 * CardNumberMasked.
 */
using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Card;

[JsonObject("Mob.Payment.CardPaymentType")]
public class CardPaymentType : PaymentTypeBase
{
    public CardGuid Guid { get; set; }
    public LocalDate Expiry { get; set; }
    public string DisplayName { get; set; } = "";
    public string Number { get; set; } = "";
}
