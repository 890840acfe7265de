/*
 * Carries one payment row with its amount, VAT, tariff, card number and plate.
 */
using NodaTime;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    public class PaymentDO
    {
        public long IdLocal { get; set; }
        public long IdDevice { get; set; }
        public long Block { get; set; }
        /// <summary>
        /// A NodaTime LocalDateTime holds no zone or offset, so the caller decides which instant it
        /// means. This class does not derive from DOBase, unlike its neighbours.
        /// </summary>
        public LocalDateTime ActionTime{ get; set; }
        public long Facility { get; set; }
        public long Device { get; set; }
        public long ArtClassRef { get; set; }
        public long ArtRef { get; set; }
        public string EPan { get; set; } = "";
        public string LicencePlate { get; set; } = "";
        public long Amount { get; set; }
        public long Vat { get; set; }
        public long Sequence { get; set; }
        public long Tariff { get; set; }

    }
}
