using Newtonsoft.Json;

namespace DorriBex.Mobile.Application.User.Droid.Models.Payment.GoogleWallet
{
    /// <summary>
    /// The body of a Google Pay request (API version 2): serialised with Json.NET, it is read as an
    /// IsReadyToPayRequest and as a PaymentDataRequest, so the JSON names are Google's. It needs no
    /// Android type and is built with the app's platform-neutral core.
    /// </summary>
    public class GooglePaymentRequestModel
    {
        [JsonProperty("apiVersion")]
        public int ApiVersion { get; set; }

        [JsonProperty("apiVersionMinor")]
        public int ApiVersionMinor { get; set; }

        [JsonProperty("merchantInfo")]
        public MerchantInfo MerchantInfo { get; set; }

        [JsonProperty("allowedPaymentMethods")]
        public PaymentMethod[] AllowedPaymentMethods { get; set; }

        [JsonProperty("transactionInfo")]
        public TransactionInfo TransactionInfo { get; set; }

        /// <summary>
        /// Null (left out of the JSON) unless set: only the payment data request asks for the e-mail.
        /// </summary>
        [JsonProperty("emailRequired", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsEmailRequired { get; set; }
    }

    public class TransactionInfo
    {
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        [JsonProperty("totalPriceStatus")]
        public string TotalPriceStatus { get; set; }

        [JsonProperty("totalPrice")]
        public string TotalPrice { get; set; }
    }

    public class MerchantInfo
    {
        [JsonProperty("merchantName")]
        public string MerchantName { get; set; }
    }

    public class PaymentMethod
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("parameters")]
        public PaymentParameters Parameters { get; set; }

        [JsonProperty("tokenizationSpecification")]
        public TokenizationSpecification TokenizationSpecification { get; set; }
    }

    /// <summary>
    /// A card payment method's parameters.
    /// </summary>
    public class PaymentParameters
    {
        [JsonProperty("allowedAuthMethods")]
        public string[] AllowedAuthMethods { get; set; }

        [JsonProperty("allowedCardNetworks")]
        public string[] AllowedCardNetworks { get; set; }

        [JsonProperty("allowPrepaidCards")]
        public bool AllowPrepaidCards { get; set; }

        [JsonProperty("allowCreditCards")]
        public bool AllowCreditCards { get; set; }
    }

    public class TokenizationSpecification
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("parameters")]
        public TokenizationSpecificationParameters Parameters { get; set; }
    }

    /// <summary>
    /// A payment gateway's parameters; the app's gateway is Stripe.
    /// </summary>
    public class TokenizationSpecificationParameters
    {
        [JsonProperty("gateway")]
        public string Gateway { get; set; }

        [JsonProperty("stripe:version")]
        public string StripeVersion { get; set; }

        [JsonProperty("stripe:publishableKey")]
        public string StripeKey { get; set; }
    }
}
