/*
 * Apple counterpart of the Android payment type. It has the same four auth-method flags and four
 * card-network flags, but a processor identifier, country code and item description take the place
 * of the public key, merchant name and test flag.
 */
using Newtonsoft.Json;
using System;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Apple
{
    [JsonObject("Mob.Payment.ApplePayType")]
    public class ApplePayType : PaymentTypeBase
    {
        public Guid ProcessorGuid { get; set; }
        public string ProcessorIdentifier { get; set; } = "";
        /// <summary>
        /// All eight Allowed flags default to false, so each one stays off unless it is explicitly
        /// set.
        /// </summary>
        public bool AllowedAuthMethodPAN { get; set; }
        public bool AllowedAuthMethod3DS { get; set; }
        public bool AllowedAuthMethodCredit { get; set; }
        public bool AllowedAuthMethodDebit { get; set; }
        public bool AllowedCardNetworkAMEX { get; set; }
        public bool AllowedCardNetworkDiscover { get; set; }
        public bool AllowedCardNetworkMastercard { get; set; }
        public bool AllowedCardNetworkVisa { get; set; }
        public string CurrencyCode { get; set; } = "";
        public string CountryCode { get; set; } = "";
        public string ItemDescription { get; set; } = "";
    }
}
