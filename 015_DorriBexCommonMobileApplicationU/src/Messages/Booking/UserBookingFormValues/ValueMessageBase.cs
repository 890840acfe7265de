/*
 * Abstract base for submitted form values. FieldGuid uses the same FormFieldGuid type as
 * FieldMessageBase.Guid, and Error is nullable.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues
{
    public abstract class ValueMessageBase : MessageBase
    {
        public FormFieldGuid FieldGuid { get; set; }

        public string? Error { get; set; }
    }
}
