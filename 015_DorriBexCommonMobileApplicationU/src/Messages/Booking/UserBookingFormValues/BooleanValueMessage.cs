/*
 * Submitted form value that holds a single bool.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues
{
    public class BooleanValueMessage : ValueMessageBase
    {
        public bool Value { get; set; }
    }
}
