/*
 * Request to cancel one booking, named by its strongly typed BookingGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingCancelRequest : MobileRequestMessageBase
    {
        public BookingGuid Guid { get; set; }
    }
}
