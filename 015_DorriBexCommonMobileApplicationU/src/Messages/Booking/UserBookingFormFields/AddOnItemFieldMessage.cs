/*
 * One add-on choice with an id, an optional tariff, display text and a gross amount. It can be
 * built empty or through the internal constructors.
 */
using System;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class AddOnItemFieldMessage : MessageBase
    {
        public Guid Guid { get; set; }

        public TariffGuid? TariffGuid { get; set; }

        public string Text { get; set; } = ""!;

        /// <summary>
        /// Decimal keeps base-10 money exact, so 0.10 plus 0.20 gives exactly 0.30.
        /// </summary>
        public decimal AmountGross { get; set; }

        /// <summary>
        /// Public parameterless constructor, so the object can be created first and have its
        /// properties set afterwards, as deserializers do.
        /// </summary>
        public AddOnItemFieldMessage()
        {
        }

        /// <summary>
        /// Internal, so only this assembly can call it; TariffGuid stays null.
        /// </summary>
        internal AddOnItemFieldMessage(Guid guid, string text, decimal amountGross)
        {
            this.Guid = guid;
            this.Text = text;
            this.AmountGross = amountGross;
        }

        /// <summary>
        /// Also sets the tariff, which may itself be null.
        /// </summary>
        internal AddOnItemFieldMessage(Guid guid, TariffGuid? tariffGuid, string text, decimal amountGross)
        {
            this.Guid = guid;
            this.TariffGuid = tariffGuid;
            this.Text = text;
            this.AmountGross = amountGross;
        }
    }
}
