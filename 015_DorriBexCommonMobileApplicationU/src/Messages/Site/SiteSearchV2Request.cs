/*
 * Second site search shape. It replaces the three boolean filters of SiteSearchRequest with a
 * single SiteSearchTypeGuid Type and keeps the same decimal coordinates.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteSearchV2Request : MobileRequestMessageBase
    {
        public decimal Lat { get; set; }
        public decimal Lon { get; set; }
        public SiteSearchTypeGuid Type { get; set; }
    }
}
