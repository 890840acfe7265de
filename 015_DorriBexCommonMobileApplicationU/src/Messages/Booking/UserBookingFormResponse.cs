/*
 * Response that wraps one UserBookingFormDetails; it starts as a new object, not null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class UserBookingFormResponse : MobileResponseMessageBase
    {
        public UserBookingFormDetails BookingForm { get; set; } = new();
    }
}
