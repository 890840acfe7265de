using Newtonsoft.Json;
using NodaTime;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Message describing a Payment
    /// </summary>
    [JsonObject("ZIU.PayMsg")]
    public class PaymentDetailMessage : DeviceMessageBase
    {
        /// <summary>
        /// The facility code
        /// </summary>
        public string Facility { get; set; } = "";

        /// <summary>
        /// The time of the payment in utc time
        /// </summary>
        public Instant Instant { get; set; }

        /// <summary>
        /// The time of the payment adjusted to the facilities zone
        /// </summary>
        public LocalDateTime LocalDateTime { get; set; }

        /// <summary>
        /// The UTC time that this record was captured on server
        /// </summary>
        public Instant ImportInstant { get; set; }

        /// <summary>
        /// The device generating the session
        /// </summary>
        public string Device { get; set; } = "";

        /// <summary>
        /// The tariff code applied
        /// </summary>
        public string TariffCode { get; set; } = "";

        /// <summary>
        /// The gross revenue for this payment
        /// </summary>
        public decimal RevenueGross { get; set; } = 0;

        /// <summary>
        /// The gst amount for this payment
        /// </summary>
        public decimal? RevenueGst { get; set; } = null;

        /// <summary>
        /// The cardnumber the payment was processed with (anonymized)
        /// </summary>
        public string? CardNumber { get; set; }

        /// <summary>
        /// A provider invoice no
        /// </summary>
        public string InvoiceNo { get; set; } = "";

        /// <summary>
        /// A hash comprising a selection of properties (see ZIUDevProvisioned HashString())
        /// This represents the unique id of the record.
        /// </summary>
        public string Hash { get; set; } = "";

        /// <summary>
        /// The type of payment
        /// </summary>
        public PaymentTypeEnum Type { get; set; } = PaymentTypeEnum.Unknown;
    }
}
