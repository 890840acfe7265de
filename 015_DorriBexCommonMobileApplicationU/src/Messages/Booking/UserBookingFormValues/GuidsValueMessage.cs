/*
 * Submitted form value that holds a list of Guids, starting empty.
 */
using System;
using System.Collections.Generic;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues
{
    public class GuidsValueMessage : ValueMessageBase
    {
        public List<Guid> Value { get; set; } = new();
    }
}
