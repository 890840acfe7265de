/*
 * Free-text form field with a single string Value.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class TextFieldMessage : FieldMessageBase
    {
        public string Value { get; set; } = ""!;
    }
}
