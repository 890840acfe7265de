/*
 * Abstract base for the booking form fields, giving each one a FormFieldGuid, a title and an error
 * text. Subclasses add their own value properties.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields
{
    public abstract class FieldMessageBase : MessageBase
    {
        public FormFieldGuid Guid { get; set; }

        public string Title { get; set; } = ""!;

        public string Error { get; set; } = ""!;
    }
}
