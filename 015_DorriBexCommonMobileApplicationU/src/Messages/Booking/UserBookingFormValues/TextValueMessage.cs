/*
 * Submitted form value that holds a single string.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues
{
    public class TextValueMessage : ValueMessageBase
    {
        public string Value { get; set; } = ""!;
    }
}
