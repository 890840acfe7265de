/*
 * Label form field that carries a single text Value.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public class LabelFieldMessage : FieldMessageBase
    {
        public string Value { get; set; } = ""!;
    }
}
