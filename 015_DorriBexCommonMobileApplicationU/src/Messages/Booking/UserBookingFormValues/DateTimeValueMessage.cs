/*
 * Submitted form value that holds a zone-less LocalDateTime.
 */
using NodaTime;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues
{
    public class DateTimeValueMessage : ValueMessageBase
    {
        public LocalDateTime Value { get; set; }
    }
}
