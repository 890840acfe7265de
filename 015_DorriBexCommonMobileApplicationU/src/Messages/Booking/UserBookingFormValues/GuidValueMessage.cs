/*
 * Submitted form value that holds a single plain Guid.
 */
using System;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues
{
    public class GuidValueMessage : ValueMessageBase
    {
        public Guid Value { get; set; }
    }
}
