/*
 * Tariff choice field that maps each TariffGuid to a label. Dictionary keys cannot repeat, so each
 * tariff appears once, and Value holds the chosen id.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class TariffCategoryFieldMessage : FieldMessageBase
    {
        public Dictionary<TariffGuid, string> Items { get; set; } = new();

        public TariffGuid Value { get; set; }
    }
}
