/*
 * Radio-button field that offers string Items; Value holds the chosen text, not an index.
 */
using System.Collections.Generic;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class RadioButtonFieldMessage : FieldMessageBase
    {
        public List<string> Items { get; set; } = new();

        public string Value { get; set; } = ""!;
    }
}
