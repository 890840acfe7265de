/*
 * Response that wraps one BookingDetail; Item starts as a new object rather than null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingDetailResponse : MobileResponseMessageBase
    {
        public BookingDetail Item { get; set; } = new();
    }
}
