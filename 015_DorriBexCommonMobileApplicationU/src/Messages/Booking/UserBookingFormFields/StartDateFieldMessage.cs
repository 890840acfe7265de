/*
 * Form field holding a start time as a zone-less NodaTime LocalDateTime.
 */
using NodaTime;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class StartDateFieldMessage : FieldMessageBase
    {
        public LocalDateTime Value { get; set; }
    }
}
