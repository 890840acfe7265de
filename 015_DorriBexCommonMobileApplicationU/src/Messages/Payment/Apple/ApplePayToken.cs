/*
 * Apple wallet payment token with the processor guid and five strings: payment data, instrument
 * name, network, transaction identifier and processor token details. Each string is empty rather
 * than null until set.
 */
using Newtonsoft.Json;
using System;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Apple
{
    [JsonObject("Mob.Payment.ApplePayToken")]
    public class ApplePayToken : PaymentTokenBase
    {
        public Guid ProcessorGuid { get; set; }
        public string PaymentData { get; set; } = "";
        public string PaymentInstrumentName { get; set; } = "";
        public string PaymentNetwork { get; set; } = "";
        public string TransactionIdentifier { get; set; } = "";
        public string ProcessorTokenDetails { get; set; } = "";
    }
}
