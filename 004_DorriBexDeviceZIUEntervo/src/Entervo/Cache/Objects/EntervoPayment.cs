/*
 * Holds one payment as a sync object: device, facility, time, invoice, RevenueGross and RevenueGST
 * amounts, an optional tariff and EPan. It derives a versioned hash from a subset of these fields.
 */
using System;
using NodaTime;
using DorriBex.Common.DeviceLib.Cache.Objects;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects
{
    public class EntervoPayment : SyncObjectBase
    {
        public LocalDateTime LocalDateTime { get; set; }
        public Instant Instant { get; set; }
        public Int64 Device { get; set; }
        public Int64 Facility { get; set; }
        public PaymentTypeEnum Type { get; set; }
        public Int64 InvoiceNo { get; set; }
        public Int64 RevenueGross { get; set; }
        public Int64 RevenueGST { get; set; }
        public Int64? Tariff { get; set; } = null;
        public string EPan { get; set; }

        /// <summary>
        /// Joins EPan, Facility, Device and LocalDateTime between literal $$ separators, so EPan
        /// "X", Facility 5 and Device 7 give "$$X$$5$$7$$&lt;date&gt;$$". It then hashes that
        /// string and prefixes V1:, and the other fields do not affect the result.
        /// </summary>
        public string Hash_Get_V1(IUnsecureHashProvider unsecureHashProvider)
        {
            var s = $"$${EPan}$${Facility}$${Device}$${LocalDateTime}$$";
            return "V1:" + unsecureHashProvider.Generate(s);
        }
    }
}
