/*
 * Request for zone info in which ZoneGuid and SessionGuid are both nullable, so either one may be
 * left unset.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneInfoRequest : MobileRequestMessageBase
    {
        public ZoneGuid? ZoneGuid { get; set; }

        public SessionGuid? SessionGuid { get; set; }
    }
}
