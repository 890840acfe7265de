/*
 * Reply that holds a single SiteInfoDetails item, which is created empty rather than null.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteInfoResponse : MobileResponseMessageBase
    {
        public SiteInfoDetails Item { get; set; } = new();
    }
}
