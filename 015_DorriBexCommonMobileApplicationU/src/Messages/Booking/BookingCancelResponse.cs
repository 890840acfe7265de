/*
 * Cancel response with an optional Message that may be null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingCancelResponse : MobileResponseMessageBase
    {
        public string? Message { get; set; }
    }
}
