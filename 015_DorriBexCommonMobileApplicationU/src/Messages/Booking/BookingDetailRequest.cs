/*
 * Request for the details of one booking, named by its BookingGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingDetailRequest : MobileRequestMessageBase
    {
        public BookingGuid Guid { get; set; }
    }
}
