/*
 * Describes how an Android payment option may be offered. It has four flags for auth methods (PAN,
 * 3DS, credit, debit) and four for card networks, plus the processor's public key, the merchant
 * name and the currency code. Every bool flag defaults to false, so each stays off unless set.
 */
using Newtonsoft.Json;
using System;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Android
{
    [JsonObject("Mob.Payment.AndroidPayType")]
    public class AndroidPayType : PaymentTypeBase
    {
        public Guid ProcessorGuid { get; set; }
        public bool AllowedAuthMethodPAN { get; set; }
        public bool AllowedAuthMethod3DS { get; set; }
        public bool AllowedAuthMethodCredit { get; set; }
        public bool AllowedAuthMethodDebit { get; set; }
        public bool AllowedCardNetworkAMEX { get; set; }
        public bool AllowedCardNetworkDiscover { get; set; }
        public bool AllowedCardNetworkMastercard { get; set; }
        public bool AllowedCardNetworkVisa { get; set; }
        public string ProcessorPublicKey { get; set; } = "";
        public string MerchantName { get; set; } = "";
        public string CurrencyCode { get; set; } = "";
        /// <summary>
        /// IsTest is nullable, so unlike the other flags it can be left unset rather than
        /// defaulting to false.
        /// </summary>
        public bool? IsTest { get; set; }
    }
}
