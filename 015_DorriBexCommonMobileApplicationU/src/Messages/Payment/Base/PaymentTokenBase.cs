/*
 * Abstract root of the payment token messages that has no members of its own and carries a
 * Mob.Payment JsonObject id.
 */
using Newtonsoft.Json;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base
{
    [JsonObject("Mob.Payment.PaymentTokenBase")]
    public abstract class PaymentTokenBase : MobileMessageBase
    {
    }
}
