/*
 * Form field holding an end time as a zone-less NodaTime LocalDateTime.
 */
using NodaTime;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class EndDateFieldMessage : FieldMessageBase
    {
        public LocalDateTime Value { get; set; }
    }
}
