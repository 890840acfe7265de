/*
 * Card payment token holding only the CardGuid of a stored card, and tagged with a Mob.Payment
 * JsonObject id.
 */
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Card;

[JsonObject("Mob.Payment.CardPaymentToken")]
public class CardPaymentToken : PaymentTokenBase
{
    public CardGuid CardGuid { get; set; }
}
