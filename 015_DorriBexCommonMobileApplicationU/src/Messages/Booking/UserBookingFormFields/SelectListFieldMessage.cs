/*
 * Select-list field that offers string Items; Value holds the chosen text, not an index.
 */
using System.Collections.Generic;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class SelectListFieldMessage : FieldMessageBase
    {
        public List<string> Items { get; set; } = new();

        public string Value { get; set; } = ""!;
    }
}
