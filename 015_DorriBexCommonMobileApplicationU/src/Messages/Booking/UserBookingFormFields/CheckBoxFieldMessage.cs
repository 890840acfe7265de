/*
 * Checkbox form field whose state is a single bool Value.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class CheckBoxFieldMessage : FieldMessageBase
    {
        public bool Value { get; set; }
    }
}
