/*
 * Request for booking credentials for one site, named by its SiteGuid.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Booking
{
    public class BookingCredentialsRequest : MobileRequestMessageBase
    {
        public SiteGuid SiteGuid { get; set; }
    }
}
