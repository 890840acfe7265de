/*
 * Add-on form field that lists the selectable items and holds the chosen ids as plain Guid values,
 * the same type as AddOnItemFieldMessage.Guid.
 */
using System;
using System.Collections.Generic;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class AddOnFieldMessage : FieldMessageBase
    {
        public List<AddOnItemFieldMessage> Items { get; set; } = new();

        public List<Guid> Values { get; set; } = new();
    }
}
