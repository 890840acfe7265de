/*
 * Requests information about the one site given by SiteGuid, which is a non-nullable value.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteInfoRequest : MobileRequestMessageBase
    {
        public SiteGuid SiteGuid { get; set; }
    }
}
