/*
 * Request for the booking form of one site, named by its SiteGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class UserBookingFormRequest : MobileRequestMessageBase
    {
        public SiteGuid SiteGuid { get; set; }
    }
}
